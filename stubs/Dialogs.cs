// Stand-in of the framework's dialogs: they print to and read from the console.
using System;
using System.Collections.Generic;
using System.IO;
using Einhugur.Forms;

namespace Einhugur.Dialogs
{
	public class MessageBox
	{
		readonly List<string> buttons = new List<string>();

		public string Message { get; set; }

		public string Information { get; set; }

		public void AddButton(string caption)
		{
			buttons.Add(caption);
		}

		/// <summary>
		/// Returns the number of the button typed on the next line, counted from 0, or -1.
		/// </summary>
		public int ShowModal()
		{
			Show(Message, Information);
			for (var i = 0; i < buttons.Count; i++)
			{
				Console.WriteLine("  " + i + ": " + buttons[i]);
			}
			return int.TryParse(Host.ReadLine(), out var button) ? button : -1;
		}

		public static void Show(string message, string information = "")
		{
			Console.WriteLine("MessageBox: " + message);
			if (!string.IsNullOrEmpty(information))
			{
				Console.WriteLine("  " + information);
			}
		}
	}

	public class SelectDirectoryDialog
	{
		public string Title { get; set; }

		public string Message { get; set; }

		public string Prompt { get; set; }

		public FileSystemItem Url { get; private set; }

		/// <summary>
		/// False when cancelled.
		/// </summary>
		public bool Show()
		{
			var path = Host.AskPath(Title + ": " + Message, Directory.Exists, "is not an existing folder");
			if (path == null)
			{
				return false;
			}
			Url = new FileSystemItem(path);
			return true;
		}
	}
}
