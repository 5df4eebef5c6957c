// Stand-in of the UI host: standard input and output in place of the screen, the mouse and the
// keyboard. Typed lines and calls handed to the main thread meet in one queue.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

namespace Einhugur.Forms
{
	internal static class Host
	{
		static readonly BlockingCollection<object> inbox = new BlockingCollection<object>();
		static bool reading;
		static bool ended;

		/// <summary>
		/// True while Application.Init reads commands.
		/// </summary>
		internal static bool LoopRunning;

		internal static void Post(Action action)
		{
			inbox.Add(action);
		}

		/// <summary>
		/// Waits for the next typed line, running the calls handed on meanwhile. Null at the end of
		/// input.
		/// </summary>
		internal static string ReadLine()
		{
			if (!reading)
			{
				reading = true;
				new Thread(() =>
				{
					string line;
					while ((line = Console.In.ReadLine()) != null)
					{
						inbox.Add(line);
					}
					inbox.Add(false);
				}) { IsBackground = true }.Start();
			}
			while (!ended)
			{
				var item = inbox.Take();
				if (item is Action action)
				{
					action();
				}
				else if (item is string line)
				{
					return line;
				}
				else
				{
					ended = true;
				}
			}
			return null;
		}

		/// <summary>
		/// Asks for a path until an accepted one is typed. An empty line or the end of input
		/// cancels with null.
		/// </summary>
		internal static string AskPath(string title, Func<string, bool> accept, string refusal)
		{
			while (true)
			{
				Console.WriteLine(title + " (type a path, an empty line cancels)");
				var path = ReadLine();
				if (string.IsNullOrEmpty(path))
				{
					return null;
				}
				if (accept(path))
				{
					return Path.GetFullPath(path);
				}
				Console.WriteLine("\"" + path + "\" " + refusal);
			}
		}
	}
}
