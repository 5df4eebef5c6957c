/*
 * Builds the menu bar from two top-level items, an application menu and an Edit menu, each holding
 * a submenu of ready-made items from the menu library. The Quit item is stored in a static field
 * so App can attach a handler to it after construction.
 */
using AppKit;
using Einhugur.Arguments;
using Einhugur.Forms;
using Einhugur.Menus;
using Foundation;

namespace AppGenerator
{
	public class AppMenu : NSMenu
	{
		/// <summary>
		/// Reassigned on every AppMenu construction, so it refers to the item in the most recently
		/// built menu.
		/// </summary>
		public static MenuItem QuitMenuItem;
		
		public AppMenu(string title) : base(title)
		{ 
			var appMenu = new NSMenuItem();
			appMenu.Submenu = new NSMenu();
			
			QuitMenuItem = new MenuItem("Quit", "q");

			appMenu.Submenu.Items = new NSMenuItem[]
			{
				new AboutMenuItem("About " + Application.Instance.LocalizedDisplayName, ""),
				MenuItem.SeparatorItem,
				new ApplicationServicesMenuItem("Services", "", MenuKeyModifierMask.CommandModifier | MenuKeyModifierMask.OptionModifier),
				MenuItem.SeparatorItem,
				new ApplicationHideOthersMenuItem("Hide Others", "h", MenuKeyModifierMask.CommandModifier | MenuKeyModifierMask.OptionModifier),
				new ApplicationHideMenuItem("Hide", "h", MenuKeyModifierMask.CommandModifier),
				new ApplicationShowAllMenuItem("Show All", "", MenuKeyModifierMask.CommandModifier | MenuKeyModifierMask.OptionModifier),
				MenuItem.SeparatorItem,
				QuitMenuItem,
			};
			
			var editMenu = new NSMenuItem();
			editMenu.Submenu = new NSMenu("Edit");
			editMenu.Submenu.Items = new NSMenuItem[]
			{
				new CutMenuItem("Cut", "x", MenuKeyModifierMask.CommandModifier),
				new CopyMenuItem("Copy", "c", MenuKeyModifierMask.CommandModifier),
				new PasteMenuItem("Paste", "v", MenuKeyModifierMask.CommandModifier),
				new DeleteMenuItem("Delete", "\u0008", MenuKeyModifierMask.CommandModifier),
				MenuItem.SeparatorItem,
				new SelectAllMenuItem("Select all", "a", MenuKeyModifierMask.CommandModifier),
			};

			// The order of Items fixes the left-to-right order in the menu bar, with the
			// application menu first.
			Items = new[]
			{
				appMenu,
				editMenu,
			};
		}
	}
}
