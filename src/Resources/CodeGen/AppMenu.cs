using AppKit;
using Einhugur.Arguments;
using Einhugur.Forms;
using Einhugur.Menus;
using Foundation;

namespace TestApp
{
	/// <summary>
	/// The application menu and the Edit menu. Building it sets QuitMenuItem.
	/// </summary>
	public class AppMenu : NSMenu
	{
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

			Items = new[]
			{
				appMenu,
				editMenu,
			};
		}
	}
}
