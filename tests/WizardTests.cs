/*
 * Drives the built program through Wizard.Run, which feeds it commands such as "type N text",
 * "click N" and "menu Quit". Bare lines answer the program's file and folder questions. Assertions
 * read the printed screens, where each control shows as "[n] Kind" with flags such as selected,
 * disabled and read-only. Wizard.LastScreen picks the screen printed last. Wizard.PageOne fills
 * the first page, with Then appending the steps under test.
 */
using System;
using System.IO;
using Xunit;

namespace AppGenerator.Tests
{
	public class WizardTests
	{
		[Fact]
		public void StartShowsMenuAndPageOneAndQuitEndsTheProgram()
		{
			// Quit ends the run before "type 3 Late" is read, so that text never reaches any
			// screen.
			var output = Wizard.Run("menu Quit", "type 3 Late");

			// StartsWith proves the first screen is printed before anything else.
			Assert.StartsWith("== Einhugur Forms - Project generator ==\n[1] Canvas\n[2] Label \"Application name:\"\n[3] TextField \"\"\n", output);
			Assert.Contains("[11] RadioButton \"Hello world project\" selected\n[12] RadioButton \"Import user interface from\"\n[13] PopupButton items: \"Xojo XML project\" disabled\n[23] Button \"Next\" disabled\n", output);
			Assert.Contains("Menu AppGenerator: About AppGenerator, Services, Hide Others, Hide, Show All, Quit\nMenu Edit: Cut, Copy, Paste, Delete, Select all\n", output);
			Assert.DoesNotContain("Late", output);
		}

		[Fact]
		public void ApplicationNameFillsProjectNameAndNamespaceUntilTheUserEditsThem()
		{
			// Field 3 fills fields 7 and 9 with the spaces dropped: "My App" gives "MyApp". Next
			// stays disabled while the bundle field is empty.
			var screen = Wizard.LastScreen(Wizard.Run("type 3 My App"));
			Assert.Contains("[7] TextField \"MyApp\"", screen);
			Assert.Contains("[9] TextField \"MyApp\"", screen);
			Assert.Contains("[23] Button \"Next\" disabled", screen);

			// Once field 7 is edited to "Custom" it keeps its value, while field 9 still follows
			// the name: "Other App" gives "OtherApp".
			screen = Wizard.LastScreen(Wizard.Run("type 3 My App", "type 7 Custom", "type 3 Other App", "type 5 com.example.app"));
			Assert.Contains("[7] TextField \"Custom\"", screen);
			Assert.Contains("[9] TextField \"OtherApp\"", screen);
			Assert.Contains("[23] Button \"Next\"\n", screen);

			// Emptying a field makes it follow the application name again, and disables Next.
			var output = Wizard.Run("type 3 My App", "type 7 Custom", "type 5 com.example.app", "type 7", "type 3 Again");
			// Matches the screen printed after "type 7" emptied field 7: the namespace still shows
			// "MyApp" and Next is disabled. The last screen then shows field 7 following "Again".
			Assert.Contains("[7] TextField \"\"\n[8] Label \"Default class namespace:\"\n[9] TextField \"MyApp\"\n[10] Label \"Code generation:\"\n[11] RadioButton \"Hello world project\" selected\n[12] RadioButton \"Import user interface from\"\n[13] PopupButton items: \"Xojo XML project\" disabled\n[23] Button \"Next\" disabled", output);
			Assert.Contains("[7] TextField \"Again\"", Wizard.LastScreen(output));
		}

		[Fact]
		public void NextShowsTheChosenPageAndBackReturnsWithNextEnabled()
		{
			// With Hello world selected, Next opens the window-name page with "Window1" as
			// default. Back appears as 22, and 23 becomes Generate. Page one's fields are no
			// longer listed.
			var screen = Wizard.LastScreen(Wizard.Run(Wizard.PageOne().Then("click 23")));
			Assert.Contains("[15] Label \"Main window name:\"\n[16] TextField \"Window1\"\n[22] Button \"Back\"\n[23] Button \"Generate\"\n", screen);
			Assert.DoesNotContain("[3]", screen);

			// Selecting radio 12 clears radio 11 and enables popup 13.
			screen = Wizard.LastScreen(Wizard.Run(Wizard.PageOne().Then("click 12")));
			Assert.Contains("[12] RadioButton \"Import user interface from\" selected\n[13] PopupButton items: \"Xojo XML project\"\n", screen);
			Assert.Contains("[11] RadioButton \"Hello world project\"\n", screen);

			// The import page starts with an empty read-only file field, and Generate stays
			// disabled until a file is chosen.
			screen = Wizard.LastScreen(Wizard.Run(Wizard.PageOne().Then("click 12", "click 23")));
			Assert.Contains("[18] Label \"Xojo XML project file:\"\n[19] TextField \"\" read-only\n[20] Button \"Browse...\"\n", screen);
			Assert.Contains("[23] Button \"Generate\" disabled", screen);

			// Going back restores page one with its values, popup 13 disabled again, Next enabled
			// and no Back button.
			screen = Wizard.LastScreen(Wizard.Run(Wizard.PageOne().Then("click 12", "click 11", "click 23", "click 22")));
			Assert.Contains("[13] PopupButton items: \"Xojo XML project\" disabled", screen);
			Assert.Contains("[3] TextField \"My App\"", screen);
			Assert.Contains("[23] Button \"Next\"\n", screen);
			Assert.DoesNotContain("Back", screen);
		}

		[Theory]
		[InlineData("My-App", "com.example.myapp", "MyApp", "Project name must not include special characters.")]
		[InlineData("MyApp", "com.example/app", "MyApp", "Bundle identifier must not contain special characters.")]
		[InlineData("MyApp", ".com.example", "MyApp", "Bundle identifier must not start with or end with dot")]
		[InlineData("MyApp", "com.example-", "MyApp", "Bundle identifier must not start with or end with dash")]
		[InlineData("MyApp", "com..app", "MyApp", "Bundle identifier must not have two dots side by side")]
		[InlineData("MyApp", "example", "MyApp", "Bundle identifier must contain at least one dot")]
		[InlineData("MyApp", "com.example.myapp", "My App", "Namespace must not contain special characters.")]
		[InlineData("MyApp", "com.example.myapp", ".App", "Namespace must not start with or end with dot")]
		[InlineData("MyApp", "com.example.myapp", "My..App", "Namespace must not have two dots side by side")]
		public void PageOneRulesRefuseNextWithTheirMessage(string projectName, string bundle, string nameSpace, string message)
		{
			// Each row breaks one page-one rule. The message box appears and the last screen is
			// still page one, shown by field 3.
			var output = Wizard.Run(Wizard.PageOne(projectName, bundle, nameSpace).Then("click 23"));
			Assert.Contains("MessageBox: " + message + "\n", output);
			Assert.Contains("[3] TextField \"My App\"", Wizard.LastScreen(output));
		}

		[Fact]
		public void PageOneAcceptsDotsAndDashesInsideBundleAndNamespace()
		{
			// Dots and dashes inside the bundle and namespace pass, reaching the Generate page.
			var screen = Wizard.LastScreen(Wizard.Run(Wizard.PageOne("MyApp2", "com.my-company.app", "My.App-2").Then("click 23")));
			Assert.Contains("[23] Button \"Generate\"", screen);
		}

		[Theory]
		[InlineData("type 16", "Main window name must be supplied.")]
		[InlineData("type 16 Main Window", "Main window name must not include special characters.")]
		public void HelloWorldPageRefusesBadWindowNames(string command, string message)
		{
			// Field 16 holds the window name; "type 16" with no text empties it. Generate then
			// shows the message and prints no "Create project" text.
			var output = Wizard.Run(Wizard.PageOne().Then("click 23", command, "click 23"));
			Assert.Contains("MessageBox: " + message + "\n", output);
			Assert.DoesNotContain("Create project", output);
		}

		[Fact]
		public void BrowseEnablesGenerateOnlyForAnExistingProjectFile()
		{
			var folder = Wizard.TempFolder();
			var other = Path.Combine(folder, "notes.txt");
			File.WriteAllText(other, "");
			var project = Path.Combine(AppContext.BaseDirectory, "Data", "Sample.xojo_xml_project");

			// Browse answered with an empty line leaves the file field empty and Generate
			// disabled.
			var output = Wizard.Run(Wizard.PageOne().Then("click 12", "click 23", "click 20", ""));
			Assert.Contains("[23] Button \"Generate\" disabled", Wizard.LastScreen(output));

			// The answers are tried in turn. The text file and the folder are each refused with a
			// message, then the sample project is accepted and shown by file name alone.
			output = Wizard.Run(Wizard.PageOne().Then("click 12", "click 23", "click 20", other, folder, project));
			Assert.Contains("\"" + other + "\" is not an existing file of type xojo_xml_project", output);
			Assert.Contains("\"" + folder + "\" is not an existing file of type xojo_xml_project", output);
			var screen = Wizard.LastScreen(output);
			Assert.Contains("[19] TextField \"Sample.xojo_xml_project\" read-only", screen);
			Assert.Contains("[23] Button \"Generate\"\n", screen);
		}

		[Fact]
		public void GenerateRefusesAnExistingItemAndDoesNothingWhenCancelled()
		{
			var folder = Wizard.TempFolder();
			// A folder named like the project, holding one file, lets the test check that nothing
			// inside it changes.
			Directory.CreateDirectory(Path.Combine(folder, "MyApp"));
			File.WriteAllText(Path.Combine(folder, "MyApp", "keep.txt"), "");

			// Next, then Generate answered with an empty line as a cancel, then Generate again
			// answered with the folder that already holds "MyApp".
			var output = Wizard.Run(Wizard.PageOne().Then("click 23", "click 23", "", "click 23", folder));
			Assert.Contains("MessageBox: Item with same name as the solution already exists.\n", output);
			Assert.DoesNotContain("Project was generated", output);
			// The existing folder still holds only keep.txt, so nothing was written into it.
			Assert.Single(Directory.GetFileSystemEntries(Path.Combine(folder, "MyApp")));
			Assert.Contains("[23] Button \"Generate\"", Wizard.LastScreen(output));
		}
	}
}
