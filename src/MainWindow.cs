/*
 * Runs a two-step wizard that collects project settings and then generates a project on disk.
 * SetupControls creates three full-size panels at the same place plus Back and Next/Generate
 * buttons, and SetCurrentPage toggles which panel is visible and relabels the buttons. currentPage
 * and currentPanel track the step. btnGenerate_Pressed either validates the first page and
 * advances, or validates the second page, asks for a folder and hands the first page's names to
 * ProjectGenerator. Opening also starts an update check whose result may offer a download.
 */
using System;
using System.Collections.Generic;
using AppGenerator.Pages;
using Einhugur.Dialogs;
using Einhugur.Forms;
using Einhugur;

namespace AppGenerator
{
	public class MainWindow : Window
	{
		/// <summary>
		/// 0 while the first panel shows, 1 on either second panel; btnGenerate_Pressed reads it to
		/// choose between advancing and generating.
		/// </summary>
		int currentPage;
		/// <summary>
		/// Null until the first SetCurrentPage call, which happens only once Next is pressed; the
		/// first panel is visible from SetupControls without it.
		/// </summary>
		IPage currentPanel;

		Button btnGenerate;
		Button btnBack;

		FirstPagePanel firstPagePanel;
		SecondPagePanelHelloWorld secondPagePanelHelloWord;
		SecondPagePanelXojoXml secondPagePanelXojoXml;

		protected override void Opening()
		{
			UpdateChecker checker = new UpdateChecker("https://updates.example/VersionCheck/ProjectGenerator.json", Application.Version, OnUpdateCheckResult);
			checker.CheckForUpdate();
		}

		/// <summary>
		/// A dialog appears only when success is true, and button index 0, the first one added,
		/// opens url.
		/// </summary>
		void OnUpdateCheckResult(bool success, string versionOnTheWeb, string url)
		{
			if (success == true)
			{
				var msg = new MessageBox();
				msg.Message = "An update for this application exists, what would you like to do?";
				msg.Information = "Your version number is " + Application.Version + " but latest version is " + versionOnTheWeb + ".";
				msg.AddButton("Download update");
				msg.AddButton("Skip for now");

				var button = msg.ShowModal();

				if (button == 0)
				{
					Application.ShowURL(url);
				}
			}
		}

		/// <summary>
		/// Subscribed to InputValid on firstPagePanel and secondPagePanelXojoXml, so those pages'
		/// validity drives the Next/Generate button.
		/// </summary>
		void InputValidated(bool enabled)
		{
			btnGenerate.Enabled = enabled;
		}

		/// <summary>
		/// Page 0 shows firstPagePanel and hides whatever panel was current; any other page hides
		/// the first panel and shows pagePanel when given, and with a null pagePanel currentPanel
		/// becomes null.
		/// </summary>
		void SetCurrentPage(int page, IPage pagePanel = null)
		{
			if (page == 0)
			{
				btnBack.Visible = false;
				btnGenerate.Caption = "Next";
				if (currentPanel != null)
				{
					currentPanel.Visible = false;
				}
				firstPagePanel.Visible = true;
				firstPagePanel.SetFocus();
				currentPanel = firstPagePanel;
			}
			else
			{
				btnBack.Visible = true;
				btnGenerate.Caption = "Generate";
				firstPagePanel.Visible = false;
				if (pagePanel != null)
				{
					pagePanel.Visible = true;
					pagePanel.SetFocus();
				}
				currentPanel = pagePanel;
			}
			currentPage = page;
		}

		void btnBack_Pressed(object sender, EventArgs e)
		{
			firstPagePanel.ShowFocusRing = false;
			SetCurrentPage(0);
			// SetCurrentPage(0) made the first panel current, so the button follows its validity
			// again rather than the second page's.
			btnGenerate.Enabled = currentPanel.NextEnabled;
		}

		void btnGenerate_Pressed(object sender, EventArgs e)
		{
			if (currentPage == 0)
			{
				if (firstPagePanel.ValidatePage())
				{
					// GenerateHelloWorld picks which second panel follows; the button then takes
					// that panel's NextEnabled.
					if (firstPagePanel.GenerateHelloWorld)
					{
						SetCurrentPage(1, secondPagePanelHelloWord);
					}
					else
					{
						SetCurrentPage(1, secondPagePanelXojoXml);
					}
					btnGenerate.Enabled = currentPanel.NextEnabled;
				}
			}
			else
			{
				// If the current second panel rejects its input, nothing else happens and the page
				// stays as is.
				if (!currentPanel.ValidatePage())
				{
					return;
				}
				// These four values are read from the first panel even though it is hidden at this
				// point.
				var applicationName = firstPagePanel.ApplicationName;
				var projectName = firstPagePanel.ProjectName;
				var bundleName = firstPagePanel.BundleName;
				var defaultNamespace = firstPagePanel.DefaultNamespace;

				var dlg = new SelectDirectoryDialog { Prompt = "Select", Message = "Select location for your project", Title = "Create project" };

				FileSystemItem selection;
				// Cancelling the folder dialog ends the press with nothing generated.
				if (dlg.Show())
				{
					selection = dlg.Url;
				}
				else
				{
					return;
				}


				if (selection != null)
				{
					// The project goes into a new child named after projectName inside the chosen
					// folder; an existing item with that name stops here before any generator
					// runs.
					FileSystemItem solutionDestination = selection.Child(projectName);

					if (solutionDestination.Exists == true)
					{
						Einhugur.Dialogs.MessageBox.Show("Item with same name as the solution already exists.", "");
						return;
					}

					// The type of the visible panel decides which Generate call runs: one passes a
					// window name, the other a ProjectDescription mapped from the selected XML
					// project.
					if (currentPanel is SecondPagePanelHelloWorld)
					{
						var generator = new ProjectGenerator();
						var wName = secondPagePanelHelloWord.MainWindowName;
						generator.Generate(solutionDestination, applicationName, projectName, defaultNamespace, bundleName, wName);
						Einhugur.Dialogs.MessageBox.Show("Project was generated", "");
					}
					else
					{
						var itemUrl = secondPagePanelXojoXml.SelectedXojoXmlProject;

						var xmlProject = new XmlMappers.ProjectMapper();
						var projectDescription = xmlProject.MapProject(itemUrl);

						var generator = new ProjectGenerator();
						generator.Generate(solutionDestination, applicationName, projectName, defaultNamespace, bundleName, projectDescription);
						Einhugur.Dialogs.MessageBox.Show("Project was generated", "");
					}
				}
			}
		}

		protected override void SetupWindow(WindowCreationParameters prm)
		{
			prm.Left = 200;
			prm.Top = 100;
			prm.Width = 480;
			prm.Height = 335;
			prm.MinWidth = 350;
			prm.MinHeight = 380;
			prm.Title = "Einhugur Forms - Project generator";
			prm.Style = WindowStyle.Titled | WindowStyle.Miniaturizable;
			prm.InitialPlacement = WindowPlacement.Center;
		}

		protected override IEnumerable<Control> SetupControls()
		{
			// All three panels share one frame, the window minus a 50-unit strip at the bottom
			// where the buttons sit at top 295. Only the first panel starts visible.
			firstPagePanel = new FirstPagePanel(0, 0, (float)Width, (float)Height - 50)
							 {
								 LockLeft = true,
								 LockRight = true,
								 LockTop = true,
								 LockBottom = true,
								 AcceptsFocus = false,
								 ShowFocusRing = false
							 };

			firstPagePanel.InputValid += InputValidated;

			secondPagePanelHelloWord = new SecondPagePanelHelloWorld(0, 0, (float)Width, (float)Height - 50)
									   {
										   LockLeft = true,
										   LockRight = true,
										   LockTop = true,
										   LockBottom = true,
										   Visible = false,
										   AcceptsFocus = false,
										   ShowFocusRing = false
									   };

			secondPagePanelXojoXml = new SecondPagePanelXojoXml(0, 0, (float)Width, (float)Height - 50)
									 {
										 LockLeft = true,
										 LockRight = true,
										 LockTop = true,
										 LockBottom = true,
										 Visible = false,
										 AcceptsFocus = false,
										 ShowFocusRing = false
									 };
			secondPagePanelXojoXml.InputValid += InputValidated;

			this.btnBack = new Button(250, 295, 100, 24)
						   {
							   LockRight = true,
							   LockBottom = true,
							   Caption = "Back",
							   Visible = false
						   };
			btnBack.Pressed += btnBack_Pressed;

			// Starts disabled with caption Next; InputValidated or a panel's NextEnabled turns it
			// on.
			this.btnGenerate = new Button(350, 295, 100, 24)
							   {
								   LockRight = true,
								   LockBottom = true,
								   Caption = "Next",
								   IsDefaultButton = true,
								   Enabled = false
							   };
			btnGenerate.Pressed += btnGenerate_Pressed;


			return new Control[] { firstPagePanel, secondPagePanelHelloWord, secondPagePanelXojoXml, btnBack, btnGenerate };
		}
	}
}
