// Stand-in of the framework's application: a console command loop in place of the event loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AppKit;
using Einhugur.Arguments;
using Einhugur.Menus;

namespace Einhugur.Forms
{
	public class Application
	{
		bool quit;

		public static Application Instance { get; private set; }

		/// <summary>
		/// The entry assembly's version, such as "1.0.0.0".
		/// </summary>
		public static string Version => Assembly.GetEntryAssembly().GetName().Version.ToString();

		public string LocalizedDisplayName => Assembly.GetEntryAssembly().GetName().Name;

		public Dictionary<MenuItem, EventHandler<MenuEventArgs>> MenuHandlers { get; set; }

		protected virtual void Opening()
		{
		}

		protected virtual void Opened()
		{
		}

		public void Quit()
		{
			quit = true;
		}

		public static void ShowURL(string url)
		{
			Console.WriteLine("Opening URL: " + url);
		}

		/// <summary>
		/// Starts the application, then runs the typed commands until Quit or the end of input:
		/// "type N TEXT", "click N" and "menu TITLE".
		/// </summary>
		public static void Init(Type type, string[] args)
		{
			var app = (Application)Activator.CreateInstance(type);
			Instance = app;
			app.Opening();
			app.Opened();
			foreach (var menu in NSApplication.SharedApplication.MainMenu?.Items ?? new NSMenuItem[0])
			{
				var title = menu.Submenu.Title == "" ? app.LocalizedDisplayName : menu.Submenu.Title;
				Console.WriteLine("Menu " + title + ": " + string.Join(", ", from x in menu.Submenu.Items where x.Title != "" select x.Title));
			}
			Host.LoopRunning = true;
			string line;
			while (!app.quit && (line = Host.ReadLine()) != null)
			{
				var words = line.Split(' ', 3);
				var front = Window.Front;
				if (words[0] == "menu" && words.Length > 1)
				{
					app.ChooseMenu(line.Substring(5));
				}
				else if ((words[0] == "type" || words[0] == "click") && words.Length > 1 && int.TryParse(words[1], out var n) && front != null)
				{
					if (words[0] == "type")
					{
						front.Type(n, words.Length > 2 ? words[2] : "");
					}
					else
					{
						front.Click(n);
					}
				}
				else if (line.Trim() != "")
				{
					Console.WriteLine("Unknown command: " + line + " (use type N TEXT, click N or menu TITLE)");
				}
				if (!app.quit)
				{
					Window.Front?.Print();
				}
			}
			Host.LoopRunning = false;
		}

		void ChooseMenu(string title)
		{
			var item = NSApplication.SharedApplication.MainMenu?.Items.SelectMany(x => x.Submenu.Items).FirstOrDefault(x => x.Title == title);
			if (item == null)
			{
				Console.WriteLine("No menu item " + title);
			}
			else if (item is MenuItem menuItem && MenuHandlers != null && MenuHandlers.TryGetValue(menuItem, out var handler))
			{
				handler(menuItem, new MenuEventArgs());
			}
			else
			{
				Console.WriteLine("Menu item " + title + " has no handler");
			}
		}
	}
}
