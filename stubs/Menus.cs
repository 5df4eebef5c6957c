// Stand-in of the framework's menu items, only the members the program calls.
using System;
using AppKit;

namespace Einhugur.Menus
{
	[Flags]
	public enum MenuKeyModifierMask
	{
		CommandModifier = 1,
		OptionModifier = 2
	}

	public class MenuItem : NSMenuItem
	{
		public MenuItem(string title, string keyEquivalent) : base(title, keyEquivalent)
		{
		}

		public MenuItem(string title, string keyEquivalent, MenuKeyModifierMask modifiers) : base(title, keyEquivalent)
		{
		}
	}

	public class AboutMenuItem : MenuItem
	{
		public AboutMenuItem(string title, string keyEquivalent) : base(title, keyEquivalent)
		{
		}
	}

	public class ApplicationServicesMenuItem : MenuItem
	{
		public ApplicationServicesMenuItem(string title, string keyEquivalent, MenuKeyModifierMask modifiers) : base(title, keyEquivalent, modifiers)
		{
		}
	}

	public class ApplicationHideOthersMenuItem : MenuItem
	{
		public ApplicationHideOthersMenuItem(string title, string keyEquivalent, MenuKeyModifierMask modifiers) : base(title, keyEquivalent, modifiers)
		{
		}
	}

	public class ApplicationHideMenuItem : MenuItem
	{
		public ApplicationHideMenuItem(string title, string keyEquivalent, MenuKeyModifierMask modifiers) : base(title, keyEquivalent, modifiers)
		{
		}
	}

	public class ApplicationShowAllMenuItem : MenuItem
	{
		public ApplicationShowAllMenuItem(string title, string keyEquivalent, MenuKeyModifierMask modifiers) : base(title, keyEquivalent, modifiers)
		{
		}
	}

	public class CutMenuItem : MenuItem
	{
		public CutMenuItem(string title, string keyEquivalent, MenuKeyModifierMask modifiers) : base(title, keyEquivalent, modifiers)
		{
		}
	}

	public class CopyMenuItem : MenuItem
	{
		public CopyMenuItem(string title, string keyEquivalent, MenuKeyModifierMask modifiers) : base(title, keyEquivalent, modifiers)
		{
		}
	}

	public class PasteMenuItem : MenuItem
	{
		public PasteMenuItem(string title, string keyEquivalent, MenuKeyModifierMask modifiers) : base(title, keyEquivalent, modifiers)
		{
		}
	}

	public class DeleteMenuItem : MenuItem
	{
		public DeleteMenuItem(string title, string keyEquivalent, MenuKeyModifierMask modifiers) : base(title, keyEquivalent, modifiers)
		{
		}
	}

	public class SelectAllMenuItem : MenuItem
	{
		public SelectAllMenuItem(string title, string keyEquivalent, MenuKeyModifierMask modifiers) : base(title, keyEquivalent, modifiers)
		{
		}
	}
}
