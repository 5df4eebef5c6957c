/*
 * Second wizard page for the import path. The user picks a project file through a file dialog, and
 * the page stores the chosen file system item and shows its name in a read-only field. Choosing a
 * file raises InputValid with true, and a null dialog result leaves the previous selection
 * unchanged. NextEnabled and ValidatePage both only check that a file has been selected, and
 * nothing here raises InputValid with false.
 */
using System.Collections.Generic;
using AppGenerator.Experiments.Dialogs;
using Einhugur;
using Einhugur.Arguments;
using Einhugur.Dialogs;
using Einhugur.Forms;

namespace AppGenerator.Pages
{
	public class SecondPagePanelXojoXml : Canvas, IPage
	{
		public delegate void InputValidDelegate(bool valid);
		public event InputValidDelegate InputValid;

		private FileSystemItem selectedXojoXmlProject;

		private Label lblXojoXmlProjectFile;
		private TextField txXojoXmlProjectFile;
		private Button btnBrowseForProject;
		private Label lblNote;

		private void btnBrowseForProject_Pressed(object sender, System.EventArgs e)
		{
			// Filters the dialog to the one listed file type; a null result changes nothing on the
			// page.
			var selectedProject = OpenFileDialog.Show(new [] { "xojo_xml_project" });
			if (selectedProject != null)
			{
				// SelectedXojoXmlProject, NextEnabled and ValidatePage all read this stored item;
				// the text field only shows its name.
				selectedXojoXmlProject = selectedProject;
				txXojoXmlProjectFile.Text = selectedProject.Name;
				InputValid?.Invoke(true);
			}
		}

		public override void SetFocus()
		{
			txXojoXmlProjectFile.SetFocus();
		}

		#region Input validation

		public bool ValidatePage()
		{
			return selectedXojoXmlProject != null;
		}

		#endregion

		public FileSystemItem SelectedXojoXmlProject
		{
			get { return selectedXojoXmlProject; }
		}

		#region Properties
		public bool NextEnabled
		{
			get { return (selectedXojoXmlProject != null); }
		}

		#endregion
		public SecondPagePanelXojoXml(float x, float y, float width, float height) : base(x, y, width, height, null)
		{
			SetupControls(SetupPageControls);
		}

		private IEnumerable<Control> SetupPageControls()
		{
			lblXojoXmlProjectFile = new Label(10, 33, 160, 23)
			{
				Caption = "Xojo XML project file:",
				LockTop = true,
				LockLeft = true,
				Alignment = TextAlignment.Right
			};
			// Not editable, so its text changes only through the browse handler.
			txXojoXmlProjectFile = new TextField(175, 30, 269, 22)
			{
				LockTop = true,
				LockLeft = true,
				LockRight = true,
				Text = "",
				Editable = false
			};
			btnBrowseForProject = new Button(350, 59, 100, 24)
			{
				Caption = "Browse..."
			};
			btnBrowseForProject.Pressed += btnBrowseForProject_Pressed;
			lblNote = new Label(10, 90, 460, 200)
			{
				Caption = "Note that currently this importer only imports the windows and wires up used Window events.\n\nAdditionally the following controls are imported and their used events wired up:\n\nButton, TextField, Canvas, Checkbox, RadioButton, Label, GroupBox, TabControl, ProgressBar" };

			return new Control[] { lblXojoXmlProjectFile, txXojoXmlProjectFile, btnBrowseForProject, lblNote };
		}

		bool IPage.Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}
	}
}
