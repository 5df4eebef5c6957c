using System;
using System.Collections.Generic;
using Einhugur;
using Einhugur.Arguments;
using Einhugur.Forms;
using Einhugur.Menus;
using Foundation;
using AppKit;

namespace TestApp
{
	[Register("AppDelegate")]
	public class App : Application
	{
		protected override void Opening()
		{
			// The menu must be built before the dictionary. Its constructor sets the static
			// QuitMenuItem used as the key.
			NSApplication.SharedApplication.MainMenu = new AppMenu("Main");

			var dic = new Dictionary<MenuItem, EventHandler<MenuEventArgs>>();
			dic.Add(AppMenu.QuitMenuItem, QuitMenuItem_Action);

			MenuHandlers = dic;
		}

		protected override void Opened()
		{
			new {{MainWindowName}}().Show();
		}

		void QuitMenuItem_Action(object sender, EventArgs e)
		{
			Quit();
		}

		static void Main(string[] args)
		{
			Init(typeof(App), args);
		}
	}
}
