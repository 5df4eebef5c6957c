/*
 * Builds a new app solution on disk from templates embedded in this assembly. A public Generate
 * overload fills a Context with three fresh GUIDs and the given names. GenerateProject then writes
 * the solution, the project file, plists, assembly info, localization, the asset catalog and the
 * app code into a fixed directory tree. After that, GenerateWindow writes a code file and a
 * designer file for each window. Text templates pass through PreprocessDocument for the shared
 * placeholders, then through an optional processor for window-specific ones, while icons are
 * copied byte for byte. Context.ProjectDir is set only partway through GenerateProject, so window
 * files can be written only after it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Einhugur;
using AppGenerator.CodeGenerators;

namespace AppGenerator
{
    public class ProjectGenerator
    {
        /// <summary>
        /// Reads the embedded solution template as text. If the resource name does not match,
        /// GetManifestResourceStream returns null and the StreamReader constructor throws.
        /// </summary>
        private string GetSolutionTemplate()
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            var resource = "AppGenerator.Resources.SolutionTemplate.txt";

            using var stream = assembly.GetManifestResourceStream(resource);
            using var reader = new StreamReader(stream);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Fills the placeholders shared by every text template. GUIDs come in without braces, so
        /// they are wrapped here: a project GUID 1a2b...-9f becomes {1a2b...-9f}. Replacements run
        /// in order on the whole string, so every occurrence is replaced. A template without a
        /// given placeholder passes through unchanged.
        /// </summary>
        private string PreprocessDocument(string document, Context context)
        {
            document = document.Replace("{{ProjectUUID}}", "{" + context.projectUUID + "}");
            document = document.Replace("{{ProjectName}}", context.projectName);
            document = document.Replace("{{SolutionUUID}}", "{" + context.solutionUUID + "}");
            document = document.Replace("{{BuildConfigUUID}}", "{" + context.buildConfigUUID + "}");
            document = document.Replace("{{RootNamespace}}", context.rootNamespace);
            document = document.Replace("{{ApplicationName}}", context.applicationName);
            document = document.Replace("{{BundleIdentifier}}", context.bundleIdentifier);
            // Templates are written with the literal namespace TestApp, not a placeholder, so this
            // text swap is what moves the generated code into the chosen root namespace.
            document = document.Replace("namespace TestApp", "namespace " + context.rootNamespace);
            document = document.Replace("{{MainWindowName}}", context.mainWindowName);
            return document;
        }

        /// <summary>
        /// Holds the values one project generation shares across all writers. ProjectDir stays null
        /// until WriteProjectFile returns, so nothing may write into it before then.
        /// </summary>
        private class Context
        {
            public string projectName;
            public string projectUUID;
            public string solutionUUID;
            public string buildConfigUUID;
            public string applicationName;
            public string rootNamespace;
            public string bundleIdentifier;
            public string mainWindowName;
            public FileSystemItem ProjectDir;
        }

        private void WriteSolutionFile(FileSystemItem solutionDir, Context context)
        {
            var solutionTemplate = GetSolutionTemplate();
            solutionTemplate = PreprocessDocument(solutionTemplate, context);

            // The .sln goes directly into solutionDir, which GenerateProject creates first. Its
            // name is the project name, so MyApp gives MyApp.sln.
            var solutionFile = solutionDir.Child(context.projectName + ".sln");
            using var writer = new StreamWriter(solutionFile.FullPath);
            writer.Write(solutionTemplate);
        }

        private FileSystemItem WriteProjectFile(FileSystemItem solutionDir, Context context, IEnumerable<string> windowNames)
        {
            // The project folder and the .csproj both take the project name, for example
            // MyApp/MyApp.csproj. The folder must exist before the StreamWriter below opens a file
            // in it.
            var projectDir = solutionDir.Child(context.projectName);
            projectDir.CreateDirectory();
            var projFile = projectDir.Child(context.projectName + ".csproj");

            var projectTemplate = GetProjectTemplate();
            projectTemplate = PreprocessDocument(projectTemplate, context);

            var indent = "\t\t";
            string windows = "";
            // Each window gives four lines: a Compile entry for the code file, and a designer
            // Compile entry that depends on it. For windows ["MainWindow"], this yields
            // MainWindow.cs and MainWindow.designer.cs with DependentUpon MainWindow.cs. An empty
            // list replaces the placeholder with nothing.
            foreach (var name in windowNames)
            {
                windows += indent + "<Compile Include=\"" + name + ".cs\" />\n";
                windows += indent + "<Compile Include=\"" + name + ".designer.cs\">\n";
                windows += indent + "\t<DependentUpon>" + name + ".cs</DependentUpon>\n";
                windows += indent + "</Compile>\n";
            }
            // This runs after PreprocessDocument, because {{ProjectWindows}} is not one of the
            // shared placeholders.
            projectTemplate = projectTemplate.Replace("{{ProjectWindows}}", windows);

            using (var writer = new StreamWriter(projFile.FullPath))
            {
                writer.Write(projectTemplate);
            }
            return projectDir;
        }

        /// <summary>
        /// Writes one text template to parentDir/fileName. The shared placeholders are filled first
        /// and the optional processor runs second, so a processor sees text whose common
        /// placeholders are already replaced and only has to handle its own.
        /// </summary>
        private void WriteProcessedFile(FileSystemItem parentDir, string fileName, string templateName, Context context, Func<string, Context, string> processor = null)
        {
            var targetFile = parentDir.Child(fileName);

            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            var resource = templateName;

            using var stream = assembly.GetManifestResourceStream(resource);
            using var reader = new StreamReader(stream);
            var data = reader.ReadToEnd();
            data = PreprocessDocument(data, context);
            if (processor != null)
            {
                data = processor(data, context);
            }

            using var writer = new StreamWriter(targetFile.FullPath);
            writer.Write(data);
        }

        /// <summary>
        /// Copies an embedded resource byte for byte, with no placeholder replacement. It is used
        /// for the icon PNGs and the icon-set Contents.json. FileMode.Create overwrites any
        /// existing file of that name.
        /// </summary>
        private void WriteFile(FileSystemItem parentDir, string fileName, string templateName)
        {
            var targetFile = parentDir.Child(fileName);

            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            var resource = templateName;

            using (var stream = assembly.GetManifestResourceStream(resource))
            {
                using var reader = new BinaryReader(stream);
                // One call reads the whole resource, whose length the stream knows.
                var file = reader.ReadBytes((int)stream.Length);
                using var writer = new FileStream(targetFile.FullPath, FileMode.Create, FileAccess.Write);
                writer.Write(file, 0, file.Length);
            }
        }

        /// <summary>
        /// Same lookup as GetSolutionTemplate, for the .csproj template. It is called only from
        /// WriteProjectFile.
        /// </summary>
        private string GetProjectTemplate()
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            var resource = "AppGenerator.Resources.ProjectTemplate.txt";

            using var stream = assembly.GetManifestResourceStream(resource);
            using var reader = new StreamReader(stream);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Both files of a window come from the same two Window1 templates. Each gets
        /// {{WindowName}} replaced before the caller's processor runs. The processor is therefore
        /// called twice per window, once for the .cs text and once for the designer text. It must
        /// be able to handle either text and must not rely on being called only once.
        /// </summary>
        private void GenerateWindow(string windowName,  Context context, Func<string, Context, string> processor = null)
        {
            WriteProcessedFile(context.ProjectDir, windowName + ".cs", "AppGenerator.Resources.CodeGen.Window1.cs", context, (prData, prContext) =>
            {
                prData = prData.Replace("{{WindowName}}", windowName);

                if (processor != null)
                {
                    prData = processor(prData, context);
                }
                return prData;
            });

            WriteProcessedFile(context.ProjectDir, windowName + ".designer.cs", "AppGenerator.Resources.CodeGen.Window1.designer.cs", context, (prData, prContext) =>
            {
                prData = prData.Replace("{{WindowName}}", windowName);

                if (processor != null)
                {
                    prData = processor(prData, context);
                }
                return prData;
            });
        }

        /// <summary>
        /// Writes everything except the window files and returns the Context those files need. Each
        /// call makes new solution, project and build-config GUIDs, so regenerating the same
        /// project gives different IDs.
        /// </summary>
        private Context GenerateProject(FileSystemItem solutionDir,
            string applicationName,
            string projectName,
            string rootNamespace,
            string bundleIdentifier,
            string mainWindowName,
            IEnumerable<string> windowNames)
        {
            var context = new Context()
            {
                solutionUUID = Guid.NewGuid().ToString(),
                projectName = projectName,
                projectUUID = Guid.NewGuid().ToString(),
                buildConfigUUID = Guid.NewGuid().ToString(),
                applicationName = applicationName,
                rootNamespace = rootNamespace,
                bundleIdentifier = bundleIdentifier,
                mainWindowName = mainWindowName
            };

            // Each directory is created before any file is written into it, and the order of steps
            // follows that rule. WriteProjectFile has to come before the rest because it creates
            // the project folder and supplies ProjectDir.
            solutionDir.CreateDirectory();
            WriteSolutionFile(solutionDir, context);
            context.ProjectDir = WriteProjectFile(solutionDir, context, windowNames);
            WriteProcessedFile(context.ProjectDir, "Info.plist", "AppGenerator.Resources.Info.txt", context);
            WriteProcessedFile(context.ProjectDir, "Entitlements.plist", "AppGenerator.Resources.Entitlements.txt", context);
            WriteProcessedFile(context.ProjectDir, "packages.config", "AppGenerator.Resources.packages.config", context);
            var propertiesDir = context.ProjectDir.Child("Properties");
            propertiesDir.CreateDirectory();
            WriteProcessedFile(propertiesDir, "AssemblyInfo.cs", "AppGenerator.Resources.AssemblyInfo.txt", context);
            var resourceDir = context.ProjectDir.Child("Resources");
            resourceDir.CreateDirectory();
            var baseLocDir = resourceDir.Child("base.lproj");
            baseLocDir.CreateDirectory();
            WriteProcessedFile(baseLocDir, "Localizable.strings", "AppGenerator.Resources.LocalizableBase.txt", context);

            var assetsDir = context.ProjectDir.Child("Assets.xcassets");
            assetsDir.CreateDirectory();
            WriteProcessedFile(assetsDir, "Contents.json", "AppGenerator.Resources.AssetsContentsJson.txt", context);
            var iconDir = assetsDir.Child("AppIcon.appiconset");
            iconDir.CreateDirectory();
            // Icons are raw copies through WriteFile, so these files get no template processing.
            WriteFile(iconDir, "AppIcon-16.png", "AppGenerator.Resources.AppIcon.AppIcon-16.png");
            WriteFile(iconDir, "AppIcon-16@2x.png", "AppGenerator.Resources.AppIcon.AppIcon-16@2x.png");
            WriteFile(iconDir, "AppIcon-32.png", "AppGenerator.Resources.AppIcon.AppIcon-32.png");
            WriteFile(iconDir, "AppIcon-32@2x.png", "AppGenerator.Resources.AppIcon.AppIcon-32@2x.png");
            WriteFile(iconDir, "AppIcon-128.png", "AppGenerator.Resources.AppIcon.AppIcon-128.png");
            WriteFile(iconDir, "AppIcon-128@2x.png", "AppGenerator.Resources.AppIcon.AppIcon-128@2x.png");
            WriteFile(iconDir, "AppIcon-256.png", "AppGenerator.Resources.AppIcon.AppIcon-256.png");
            WriteFile(iconDir, "AppIcon-256@2x.png", "AppGenerator.Resources.AppIcon.AppIcon-256@2x.png");
            WriteFile(iconDir, "AppIcon-512.png", "AppGenerator.Resources.AppIcon.AppIcon-512.png");
            WriteFile(iconDir, "AppIcon-512@2x.png", "AppGenerator.Resources.AppIcon.AppIcon-512@2x.png");
            WriteFile(iconDir, "Contents.json", "AppGenerator.Resources.AppIcon.Contents.json");


            // App.cs and AppMenu.cs get only the shared placeholders. Their references to the main
            // window come through {{MainWindowName}}.
            WriteProcessedFile(context.ProjectDir, "App.cs", "AppGenerator.Resources.CodeGen.App.cs", context);
            WriteProcessedFile(context.ProjectDir, "AppMenu.cs", "AppGenerator.Resources.CodeGen.AppMenu.cs", context);

            return context;
        }

        /// <summary>
        /// Generates a project from a parsed project description. Every window in the description
        /// gets its files, and DefaultWindow supplies the main window name.
        /// </summary>
        public void Generate(FileSystemItem solutionDir,
            string applicationName,
            string projectName,
            string rootNamespace,
            string bundleIdentifier,
            ProjectDescription projectDescription
            )
        {
            Context context;
            {
                // This is a deferred query over projectDescription.Windows. It is enumerated when
                // WriteProjectFile builds the Compile entries, and the foreach below walks the
                // same window list again.
                var WindowNames = from x in projectDescription.Windows select x.Name;
                var defaultWindowName = projectDescription.DefaultWindow.Name;
                context = GenerateProject(solutionDir, applicationName, projectName, rootNamespace, bundleIdentifier, defaultWindowName, WindowNames);
            }
            foreach (var window in projectDescription.Windows)
            {
                // A fresh dictionary and writer are made for each window. Both of that window's
                // files share them, because the lambda below runs once for the .cs file and once
                // for the designer file.
                var usingClauses = new Dictionary<string, string>();
                var windowWriter = new WindowWriter();
                GenerateWindow(window.Name, context, (data, ctx) =>
                {
                    var setupWindow = windowWriter.GetSetupWindow(window);
                    var variables = windowWriter.GetControlVariables(window);
                    data = data.Replace("{{WindowControlVariables}}", variables);
                    var creation = windowWriter.GetControlCreation(window);
                    data = data.Replace("{{WindowControlCreation}}", creation);
                    var collection = windowWriter.GetControlCollection(window);
                    data = data.Replace("{{WindowControlCollection}}", collection);
                    data = data.Replace("{{WindowSetupParams}}", setupWindow);
                    var windowEvents = windowWriter.GetEventsBlock(window, usingClauses);
                    data = data.Replace("{{WindowEvents}}", windowEvents);
                    var controlEvents = windowWriter.GetControlEvents(window, usingClauses);
                    data = data.Replace("{{ControlEvents}}", controlEvents);
                    // The using block is requested after GetEventsBlock and GetControlEvents have
                    // received the dictionary. It is built from the dictionary as those calls
                    // leave it.
                    data = data.Replace("{{WindowUsing}}", windowWriter.GetUsingClauses(usingClauses));

                    return data;
                });

            }
        }

        /// <summary>
        /// Generates a one-window sample project. The window has a single button that shows a
        /// message box when pressed, and every window placeholder is filled with fixed text.
        /// </summary>
        public void Generate(FileSystemItem solutionDir,
            string applicationName,
            string projectName,
            string rootNamespace,
            string bundleIdentifier,
            string mainWindowName)
        {
            // The main window is also the only entry passed for the .csproj Compile list. Its
            // files then match the one window written below.
            var context = GenerateProject(solutionDir, applicationName, projectName, rootNamespace, bundleIdentifier, mainWindowName, new string[] { mainWindowName });

            GenerateWindow(mainWindowName, context, (data, ctx) =>
            {
                var indentString = "\t\t\t";
                data = data.Replace("{{WindowControlVariables}}",
                    "private Button button1;\n");

                var creationString = "";
                // The creation lines get one tab more than indentString, four tabs in all. This
                // places them one level deeper than the setup lines.
                creationString += indentString + "\tbutton1 = new Button(30, 50, 120, 23)\n";
                creationString += indentString + "\t{\n";
                creationString += indentString + "\t\tCaption = \"Hello world\"\n";
                creationString += indentString + "\t};\n";
                creationString += indentString + "\tbutton1.Pressed += Button1_Pressed;\n";
                data = data.Replace("{{WindowControlCreation}}", creationString);

                var collectionString = "";
                collectionString += indentString + "\treturn new Control[]\n";
                collectionString += indentString + "\t{\n";
                collectionString += indentString + "\t\tbutton1\n";
                collectionString += indentString + "\t};\n";
                data = data.Replace("{{WindowControlCollection}}", collectionString);

                var setupString = indentString + "prm.Left = 200;\n";
                setupString += indentString + "prm.Top = 100;\n";
                setupString += indentString + "prm.Width = 500;\n";
                setupString += indentString + "prm.Height = 400;\n";
                setupString += indentString + "prm.Title = \"My first window\";\n";
                setupString += indentString + "prm.InitialPlacement = WindowPlacement.Center;\n";
                data = data.Replace("{{WindowSetupParams}}", setupString);

                // The sample window has no window-level events, but the placeholder is still
                // cleared so it does not remain in the generated code.
                data = data.Replace("{{WindowEvents}}", "");

                // Only this namespace is added, and it applies to both window files.
                data = data.Replace("{{WindowUsing}}", "using Einhugur.Arguments;\n");

                var eventsString = "";
                eventsString += indentString + "private void Button1_Pressed(object sender, EventArgs e)\n";
                eventsString += indentString + "{\n";
                eventsString += indentString + "\tMessageBox.Show(\"Hello World!!\");\n";
                eventsString += indentString + "}\n";
                data = data.Replace("{{ControlEvents}}", eventsString);

                return data;
            });

        }
    }
}
