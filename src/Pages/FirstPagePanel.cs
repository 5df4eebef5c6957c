/*
 * First wizard page. It collects the application name, bundle identifier, project name and default
 * namespace, plus a choice between a hello-world project and importing through the popup's single
 * source. Typing an application name copies it, with spaces removed, into the project name and
 * namespace fields until the user types into those fields directly; clearing a field restores the
 * copying. ValidateControls raises InputValid only when the all-fields-non-empty state flips, and
 * NextEnabled reports the cached result. ValidatePage applies the stricter character rules and
 * shows a message box for the first failure.
 */
using System.Collections.Generic;
using System.Linq;
using Einhugur;
using Einhugur.Arguments;
using Einhugur.Dialogs;
using Einhugur.Forms;

namespace AppGenerator.Pages
{
	public class FirstPagePanel : Canvas, IPage
	{
		#region Fields
		/// <summary>
		/// Set once the user edits the namespace field by hand; while false, application-name edits
		/// overwrite that field.
		/// </summary>
		private bool userHasTypedInNameSpace = false;
		private bool userHasTypedInProjectName = false;
		/// <summary>
		/// Cached result of the last ValidateControls run; it is compared with the new result so
		/// InputValid fires only on a change.
		/// </summary>
		private bool inputValid = false;

		private Label lblApplicationName;
		private TextField txApplicationName;
		private Label lblProjectName;
		private TextField txProjectName;
		private Label lblBundleName;
		private TextField txBundleName;
		private Label lblDefaultNameSpace;
		private TextField txDefaultNameSpace;
		private Label lblCodeGeneration;
		private RadioButton optHelloWorld;
		private RadioButton optImport;
		private PopupButton pbtnImportFrom;

		#endregion
		#region Events
		public delegate void InputValidDelegate(bool valid);
		/// <summary>
		/// Raised with the new state each time the non-empty check flips, e.g. false to true when
		/// the last empty field gets text.
		/// </summary>
		public event InputValidDelegate InputValid;
		#endregion
		public override void SetFocus()
		{
			txApplicationName.SetFocus();
		}
		#region Button Events
		private void OptHelloWorldOnAction(object sender, ActionEventArgs e)
		{
			pbtnImportFrom.Enabled = false;
		}

		private void OptImportOnAction(object sender, ActionEventArgs e)
		{
			pbtnImportFrom.Enabled = true;
		}

		#endregion

		#region Input validation

		private bool ValidateProjectName(string projectName)
		{
			// Only characters that char.IsLetterOrDigit accepts pass, non-Latin letters included,
			// so spaces, dots and dashes are rejected; an empty name passes this check.
			if (projectName.Any((ch) => !(char.IsLetterOrDigit(ch))))
			{
				MessageBox.Show("Project name must not include special characters.");
				return false;
			}
			return true;
		}

		private bool HasSpecialChars(string yourString)
		{
			// Dots and dashes count as allowed here; any other character that is neither a letter
			// nor a digit counts as special.
			return yourString.Any((ch) => !(char.IsLetterOrDigit(ch) || ch == '.' || ch == '-'));
		}

		private bool ValidateBundleIdentifier(string bundleName)
		{
			// Checks run in order and stop at the first failure, so only one message appears. E.g.
			// "com..app" passes the character, edge-dot and edge-dash checks and fails at the
			// double-dot check.
			if (HasSpecialChars(bundleName))
			{
				MessageBox.Show("Bundle identifier must not contain special characters.");
				return false;
			}
			if (bundleName.EndsWith(".") || bundleName.StartsWith("."))
			{
				MessageBox.Show("Bundle identifier must not start with or end with dot");
				return false;
			}
			if (bundleName.EndsWith("-") || bundleName.StartsWith("-"))
			{
				MessageBox.Show("Bundle identifier must not start with or end with dash");
				return false;
			}
			if (bundleName.Contains(".."))
			{
				MessageBox.Show("Bundle identifier must not have two dots side by side");
				return false;
			}
			// "myapp" passes every earlier check and fails here, while "com.my-app" passes all
			// five.
			if (!bundleName.Contains("."))
			{
				MessageBox.Show("Bundle identifier must contain at least one dot");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same rules as the bundle identifier, except that dashes are accepted anywhere and no dot
		/// is required, so a single word such as "MyApp" passes.
		/// </summary>
		private bool ValidateNameSpace(string nameSpace)
		{
			if (HasSpecialChars(nameSpace))
			{
				MessageBox.Show("Namespace must not contain special characters.");
				return false;
			}
			if (nameSpace.EndsWith(".") || nameSpace.StartsWith("."))
			{
				MessageBox.Show("Namespace must not start with or end with dot");
				return false;
			}
			if (nameSpace.Contains(".."))
			{
				MessageBox.Show("Namespace must not have two dots side by side");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Checks project name, then bundle identifier, then namespace, and stops at the first
		/// failure; the application name gets no character check here.
		/// </summary>
		public bool ValidatePage()
		{
			if (!ValidateProjectName(ProjectName))
			{
				return false;
			}
			if (!ValidateBundleIdentifier(BundleName))
			{
				return false;
			}
			if (!ValidateNameSpace(DefaultNamespace))
			{
				return false;
			}
			return true;
		}

		#endregion

		#region Validate controls

		public bool NextEnabled
		{
			get { return inputValid; }
		}

		private void txApplicationName_TextChanged(object sender, ActionEventArgs args)
		{
			// An emptied field resets its typed-in flag so auto-fill resumes. E.g. clearing the
			// project name and then typing "My App" fills it with "MyApp".
			if (txDefaultNameSpace.Text == "")
			{
				userHasTypedInNameSpace = false;
			}
			if (txProjectName.Text == "")
			{
				userHasTypedInProjectName = false;
			}
			if (!userHasTypedInNameSpace)
			{
				// Writing Text here may raise the target field's TextChanged; that handler sets
				// its typed-in flag only when InvokedByUser is true.
				txDefaultNameSpace.Text = txApplicationName.Text.Replace(" ", "");
			}
			if (!userHasTypedInProjectName)
			{
				txProjectName.Text = txApplicationName.Text.Replace(" ", "");
			}
			// Runs after the auto-fill so the check sees the updated project and namespace text.
			ValidateControls(sender, args);
		}

		private void txProjectName_TextChanged(object sender, ActionEventArgs args)
		{
			if (args.InvokedByUser)
			{
				userHasTypedInProjectName = true;
			}
			ValidateControls(sender, args);
		}

		private void txDefaultNameSpace_TextChanged(object sender, ActionEventArgs args)
		{
			if (args.InvokedByUser)
			{
				userHasTypedInNameSpace = true;
			}
			ValidateControls(sender, args);
		}


		private void ValidateControls(object sender, System.EventArgs args)
		{
			var prevState = inputValid;
			// Only emptiness is checked, and all four text fields must have text; the content
			// rules are left to ValidatePage.
			var isValid = txApplicationName.Text.Length > 0 && txBundleName.Text.Length > 0 && txProjectName.Text.Length > 0 && txDefaultNameSpace.Text.Length > 0;

			if (isValid != prevState)
			{
				inputValid = isValid;
				InputValid?.Invoke(inputValid);
			}
		}

		#endregion

		#region Properties
		public string ApplicationName
		{
			get
			{
				return txApplicationName.Text;
			}
		}

		public string ProjectName
		{
			get
			{
				return txProjectName.Text;
			}
		}
		public string BundleName
		{
			get
			{
				return txBundleName.Text;
			}
		}
		public string DefaultNamespace
		{
			get
			{
				return txDefaultNameSpace.Text;
			}
		}

		public bool GenerateHelloWorld
		{
			get
			{
				return optHelloWorld.Value;
			}
		}

		#endregion

		public override void Dispose()
		{
			// Drops all subscribers before the base dispose, so the page no longer holds
			// references to them.
			InputValid = null;
			
			base.Dispose();
		}
		public FirstPagePanel(float x, float y, float width, float height) : base(x, y, width, height, null)
		{
			// SetupControls receives the method that creates and returns the child controls.
			SetupControls(SetupPageControls);
		}

		private IEnumerable<Control> SetupPageControls()
		{
			lblApplicationName = new Label(10, 33, 160, 23)
			{
				Caption = "Application name:",
				LockTop = true,
				LockLeft = true,
				Alignment = TextAlignment.Right
			};
			txApplicationName = new TextField(175, 30, 269, 22)
			{
				LockTop = true,
				LockLeft = true,
				LockRight = true
			};
			txApplicationName.TextChanged += txApplicationName_TextChanged;
			lblBundleName = new Label(10, 63, 160, 23)
			{
				Caption = "Bundle identifier:",
				LockTop = true,
				LockLeft = true,
				Alignment = TextAlignment.Right
			};
			txBundleName = new TextField(175, 60, 269, 22)
			{
				LockTop = true,
				LockLeft = true,
				LockRight = true
			};
			txBundleName.TextChanged += ValidateControls;
			lblProjectName = new Label(10, 103, 160, 23)
			{
				Caption = "Project name:",
				LockTop = true,
				LockLeft = true,
				Alignment = TextAlignment.Right
			};
			txProjectName = new TextField(175, 100, 269, 22)
			{
				LockTop = true,
				LockLeft = true,
				LockRight = true
			};
			txProjectName.TextChanged += txProjectName_TextChanged;
			lblDefaultNameSpace = new Label(10, 133, 160, 23)
			{
				Caption = "Default class namespace:",
				LockTop = true,
				LockLeft = true,
				Alignment = TextAlignment.Right
			};
			txDefaultNameSpace = new TextField(175, 130, 269, 22)
			{
				LockTop = true,
				LockLeft = true,
				LockRight = true
			};
			txDefaultNameSpace.TextChanged += txDefaultNameSpace_TextChanged;
			lblCodeGeneration = new Label(10, 163, 160, 23)
			{
				Caption = "Code generation:",
				LockTop = true,
				LockLeft = true,
				Alignment = TextAlignment.Right
			};
			// Hello world starts selected, so the import popup starts disabled to match; the two
			// radio actions toggle it afterwards.
			optHelloWorld = new RadioButton(175, 160, 325, 22) {Caption = "Hello world project", Value = true};
			optHelloWorld.Action += OptHelloWorldOnAction;
			optImport = new RadioButton(175, 190, 325, 22) {Caption = "Import user interface from", Value = false};
			optImport.Action += OptImportOnAction;
			pbtnImportFrom = new PopupButton(195, 220, 245, 22)
			{
				Items = new []{"Xojo XML project"},
				Enabled = false
			};

			return new Control[] {lblApplicationName, txApplicationName, lblBundleName, txBundleName, lblProjectName, txProjectName, lblDefaultNameSpace, txDefaultNameSpace, lblCodeGeneration, optHelloWorld, optImport, pbtnImportFrom };
		}

		/// <summary>
		/// Explicit IPage implementation that forwards to the inherited Visible.
		/// </summary>
		bool IPage.Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}
	}
}
