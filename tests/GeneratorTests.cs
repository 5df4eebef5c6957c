using System;
using System.Globalization;
using System.IO;
using System.Linq;
using AppGenerator.CodeGenerators;
using AppGenerator.XmlMappers;
using Einhugur;
using Xunit;

namespace AppGenerator.Tests
{
	public class GeneratorTests
	{
		static readonly FileSystemItem SampleProject = new FileSystemItem(Path.Combine(AppContext.BaseDirectory, "Data", "Sample.xojo_xml_project"));

		static string Read(string folder, string file)
		{
			return File.ReadAllText(Path.Combine(folder, file));
		}

		static void AssertNoPlaceholderLeft(string folder)
		{
			foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Where(x => !x.EndsWith(".png")))
			{
				Assert.DoesNotContain("{{", File.ReadAllText(file));
			}
		}

		[Fact]
		public void HelloWorldWritesAWholeProject()
		{
			var solution = new FileSystemItem(Wizard.TempFolder()).Child("MyApp");
			new ProjectGenerator().Generate(solution, "My App", "MyApp", "Demo.App", "com.example.myapp", "MainWindow");

			var project = Path.Combine(solution.FullPath, "MyApp");
			Assert.Contains("\"MyApp/MyApp.csproj\"", Read(solution.FullPath, "MyApp.sln"));
			var csproj = Read(project, "MyApp.csproj");
			Assert.Contains("<Compile Include=\"MainWindow.cs\" />", csproj);
			Assert.Contains("<Compile Include=\"MainWindow.designer.cs\">", csproj);
			Assert.Contains("<string>com.example.myapp</string>", Read(project, "Info.plist"));
			foreach (var file in new[] { "Entitlements.plist", "packages.config", "Properties/AssemblyInfo.cs", "Resources/base.lproj/Localizable.strings", "Assets.xcassets/Contents.json", "Assets.xcassets/AppIcon.appiconset/Contents.json", "AppMenu.cs" })
			{
				Assert.True(File.Exists(Path.Combine(project, file)), file);
			}
			var icon = File.ReadAllBytes(Path.Combine(project, "Assets.xcassets/AppIcon.appiconset/AppIcon-512@2x.png"));
			Assert.Equal(1024, icon[16] << 24 | icon[17] << 16 | icon[18] << 8 | icon[19]);
			Assert.Contains("new MainWindow().Show();", Read(project, "App.cs"));
			Assert.Contains("namespace Demo.App", Read(project, "App.cs"));
			var window = Read(project, "MainWindow.cs");
			Assert.Contains("namespace Demo.App", window);
			Assert.Contains("public partial class MainWindow : Window", window);
			Assert.Contains("MessageBox.Show(\"Hello World!!\");", window);
			var designer = Read(project, "MainWindow.designer.cs");
			Assert.Contains("Caption = \"Hello world\"", designer);
			Assert.Contains("button1.Pressed += Button1_Pressed;", designer);
			AssertNoPlaceholderLeft(solution.FullPath);
		}

		[Fact]
		public void ImportWritesEveryWindowWithItsControlsAndEvents()
		{
			var description = new ProjectMapper().MapProject(SampleProject);
			var solution = new FileSystemItem(Wizard.TempFolder()).Child("MyApp");
			new ProjectGenerator().Generate(solution, "My App", "MyApp", "MyApp", "com.example.myapp", description);

			var project = Path.Combine(solution.FullPath, "MyApp");
			Assert.Contains("new Window1().Show();", Read(project, "App.cs"));
			Assert.Contains("<Compile Include=\"Window2.designer.cs\">", Read(project, "MyApp.csproj"));
			var designer = Read(project, "Window1.designer.cs");
			Assert.Contains("\t\tprivate Checkbox Check1;\n", designer);
			Assert.Contains("\t\t\tprm.Title = \"First\";\n", designer);
			Assert.Contains("\t\t\tOkButton.Pressed += OkButton_Pressed;\n\t\t\tOkButton.GotFocus += OkButton_GotFocus;\n", designer);
			Assert.Contains("Group1 = new GroupBox(20, 40, 200, 100, () =>", designer);
			Assert.Contains("\t\t\t\tOkButton,\n\t\t\t\tGroup1,\n\t\t\t\tTabs1,\n\t\t\t\tPopup1\n", designer);
			Assert.Contains("Popup1.SelectionChanged += Popup1_SelectionChanged;", designer);
			var window = Read(project, "Window1.cs");
			Assert.Contains("protected override void Opening()", window);
			Assert.Contains("private void Popup1_SelectionChanged(object sender, ActionEventArgs e)", window);
			Assert.Contains("using Einhugur.Arguments;\n", window);
			Assert.Contains("protected override void Closing()", Read(project, "Window2.cs"));
			Assert.Contains("CloseButton.Pressed += CloseButton_Pressed;", Read(project, "Window2.designer.cs"));
			AssertNoPlaceholderLeft(solution.FullPath);
		}

		[Fact]
		public void MapperPlacesChildrenRelativeToTheirContainers()
		{
			var window = new ProjectMapper().MapProject(SampleProject).DefaultWindow;
			var group = (GroupBoxDescription)window.Controls.Single(x => x.Name == "Group1");
			var check = (CheckboxDescription)group.Controls.Single();
			// The group box content starts 9 points right and 14 down of its origin, a tab's 8 and 34.
			Assert.Equal((11.0, 16.0), (check.Left, check.Top));
			var tabs = (TabControlDescription)window.Controls.Single(x => x.Name == "Tabs1");
			var field = tabs.Controls.Single();
			Assert.Equal((12.0, 26.0), (field.Left, field.Top));
			Assert.Contains(field, window.Controls);
			// Radio1 comes before its group box Inner, and Inner before its own group box Outer.
			var second = new ProjectMapper().MapProject(SampleProject).Windows[1];
			var inner = (GroupBoxDescription)second.Controls.Single(x => x.Name == "Inner");
			Assert.Equal((11.0, 16.0), (inner.Left, inner.Top));
			var radio = inner.Controls.Single();
			Assert.Equal((11.5, 16.0), (radio.Left, radio.Top));
		}

		[Fact]
		public void MapperDecodesHexListsAndEventAliasesAndDropsUnknownClasses()
		{
			var project = new ProjectMapper().MapProject(SampleProject);
			var window = project.DefaultWindow;
			Assert.Equal(new[] { "Window1", "Window2" }, project.Windows.Select(x => x.Name));
			Assert.Equal(new[] { "Red", "Green" }, ((PopupButtonDescription)window.Controls.Single(x => x.Name == "Popup1")).Items);
			Assert.Equal(new[] { "One", "Two" }, ((TabControlDescription)window.Controls.Single(x => x.Name == "Tabs1")).Tabs.Select(x => x.Caption));
			Assert.True(((PopupButtonDescription)window.Controls.Single(x => x.Name == "Popup1")).HasSelectionChangedEvent);
			Assert.True(((ButtonDescription)window.Controls.Single(x => x.Name == "OkButton")).HasGotFocusEvent);
			Assert.True(window.HasOpeningEvent);
			Assert.True(((ButtonDescription)project.Windows[1].Controls.Single(x => x.Name == "CloseButton")).HasPressedEvent);
			Assert.Equal(Einhugur.Forms.CheckBoxState.Mixed, ((CheckboxDescription)window.Controls.Single(x => x.Name == "Check1")).Value);
			Assert.DoesNotContain(window.Controls, x => x.Name == "List1");
		}

		[Fact]
		public void WritersPutTabChildrenInTheirTabAndLeaveDefaultsOut()
		{
			var window = new ProjectMapper().MapProject(SampleProject).DefaultWindow;
			var creation = new WindowWriter().GetControlCreation(window);

			var tab1 = creation.IndexOf("Tabs1Tab1 = new TabControl.Tab(");
			var tab2 = creation.IndexOf("Tabs1Tab2 = new TabControl.Tab(");
			var field = creation.IndexOf("Field1 = new TextField(12, 26, 120, 22)");
			Assert.True(tab1 < tab2 && tab2 < field, creation);
			Assert.Contains("return new TabControl.Tab[] {Tabs1Tab1, Tabs1Tab2};", creation);
			Assert.Contains("AllowsMixedState = true,\n\t\t\t\t\tValue = CheckBoxState.Mixed,", creation);
			Assert.Contains("Text = \"Hi\",", creation);
			Assert.Contains("TextColor = Color.RGB(1.00, 0.00, 0.00),", creation);
			// Visible and Enabled hold their defaults, the empty tool tips and white background too.
			Assert.DoesNotContain("Visible", creation);
			Assert.DoesNotContain("Enabled", creation);
			Assert.DoesNotContain("tooltip", creation.ToLower());
			Assert.DoesNotContain("BackgroundColor", creation);
			Assert.DoesNotContain("List1", creation + new WindowWriter().GetControlVariables(window));
		}

		[Fact]
		public void WritersEscapeTextAndWriteDecimalPointsUnderAnyCulture()
		{
			var culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				var creation = new WindowWriter().GetControlCreation(new ProjectMapper().MapProject(SampleProject).Windows[1]);
				Assert.Contains("Radio1 = new RadioButton(11.5, 16, 80, 20)", creation);
				Assert.Contains("Caption = \"Say \\\"hi\\\" \\\\o/\",", creation);
				Assert.Contains("\"Say \\\"hi\\\"\",\n", creation);
				Assert.Contains("\"C:\\\\\"\n", creation);
				Assert.Contains("Value = 2.5,", creation);
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void ColorCodeInvertsTheTransparencyByte()
		{
			Assert.Equal("Color.RGB(1.00, 0.00, 0.00)", GeneratorUtils.ColorToCode(0x00FF0000));
			Assert.Equal("Color.RGBA(0.00, 0.00, 1.00, 0.50)", GeneratorUtils.ColorToCode(0x800000FF));
		}
	}
}
