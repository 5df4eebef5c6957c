// Stand-in of AppKit, only the members the program calls. The open panel asks on the console.
using System;
using System.IO;
using System.Linq;
using Einhugur.Forms;
using Foundation;

namespace AppKit
{
	public class NSApplication
	{
		public static NSApplication SharedApplication { get; } = new NSApplication();

		public NSMenu MainMenu { get; set; }
	}

	public class NSMenu
	{
		public NSMenu() : this("")
		{
		}

		public NSMenu(string title)
		{
			Title = title;
		}

		public string Title { get; set; }

		public NSMenuItem[] Items { get; set; } = new NSMenuItem[0];
	}

	public class NSMenuItem
	{
		public NSMenuItem() : this("", "")
		{
		}

		public NSMenuItem(string title, string keyEquivalent)
		{
			Title = title;
		}

		public static NSMenuItem SeparatorItem => new NSMenuItem();

		public string Title { get; set; }

		public NSMenu Submenu { get; set; }
	}

	public class NSOpenPanel
	{
		public static NSOpenPanel OpenPanel => new NSOpenPanel();

		public string Title { get; set; }

		/// <summary>
		/// Extensions without the dot. Null allows every file.
		/// </summary>
		public string[] AllowedFileTypes { get; set; }

		public NSUrl Url { get; private set; }

		/// <summary>
		/// 1 when a file was chosen, 0 when cancelled.
		/// </summary>
		public nint RunModal()
		{
			var types = AllowedFileTypes == null ? "" : " of type " + string.Join(", ", AllowedFileTypes);
			var path = Host.AskPath(Title, p => File.Exists(p) && (AllowedFileTypes == null || AllowedFileTypes.Contains(Path.GetExtension(p).TrimStart('.'))),
				"is not an existing file" + types);
			if (path == null)
			{
				return 0;
			}
			Url = new NSUrl(path);
			return 1;
		}
	}
}
