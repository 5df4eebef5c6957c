/*
 * Second wizard page for the hello-world path; it asks for the main window name, prefilled with
 * "Window1". Next is always enabled. The name is checked only in ValidatePage, which rejects an
 * empty name or any non-letter, non-digit character and shows a message box.
 */
using System.Collections.Generic;
using System.Linq;
using AppGenerator.Experiments.Dialogs;
using Einhugur;
using Einhugur.Arguments;
using Einhugur.Dialogs;
using Einhugur.Forms;

namespace AppGenerator.Pages
{
	public class SecondPagePanelHelloWorld : Canvas, IPage
	{
		#region Fields
		private Label lblMainWindowName;
		private TextField txMainWindowName;

		#endregion
		#region Properties
		public string MainWindowName
		{
			get { return txMainWindowName.Text; }
		}
		#endregion
		#region Input validation
		public override void SetFocus()
		{
			txMainWindowName.SetFocus();
		}
		/// <summary>
		/// The parameter holds the main window name despite its name. The empty check runs first so
		/// its message names the missing value; e.g. "Main Window" fails the second check on its
		/// space.
		/// </summary>
		private bool ValidateMainWindowName(string projectName)
		{
			if (string.IsNullOrEmpty(projectName))
			{
				MessageBox.Show("Main window name must be supplied.");
				return false;
			}
			if (projectName.Any((ch) => !(char.IsLetterOrDigit(ch))))
			{
				MessageBox.Show("Main window name must not include special characters.");
				return false;
			}
			return true;
		}

		public bool ValidatePage()
		{
			if (!ValidateMainWindowName(MainWindowName))
			{
				return false;
			}
			return true;
		}
		#endregion
		#region Validate controls
		public bool NextEnabled
		{
			// Always true, so bad input is caught only when ValidatePage runs.
			get { return true; }
		}


		#endregion

		public SecondPagePanelHelloWorld(float x, float y, float width, float height) : base(x, y, width, height, null)
		{
			SetupControls(SetupPageControls);
		}

		private IEnumerable<Control> SetupPageControls()
		{
			lblMainWindowName = new Label(10, 33, 160, 23)
			{
				Caption = "Main window name:",
				LockTop = true,
				LockLeft = true,
				Alignment = TextAlignment.Right
			};
			txMainWindowName = new TextField(175, 30, 269, 22)
			{
				LockTop = true,
				LockLeft = true,
				LockRight = true,
				Text = "Window1"
			};
			
			return new Control[] { lblMainWindowName, txMainWindowName };
		}

		bool IPage.Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}
	}
}
