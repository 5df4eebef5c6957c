/*
 * Loads a project XML file and turns it into a ProjectDescription holding every mapped window plus
 * the default window. One shared WindowMapper maps the Window blocks first and the DesktopWindow
 * blocks second, each in document order. The block whose ID attribute equals the project's
 * DefaultViewID becomes DefaultWindow.
 */
using System.Xml;
using Einhugur;

namespace AppGenerator.XmlMappers
{
    class ProjectMapper
    {
        #region Public Methods

        public ProjectDescription MapProject(FileSystemItem f)
        {
            var doc = new XmlDocument();
            // XmlDocument.Load throws if the file is missing or is not well-formed XML.
            doc.Load(f.FullPath);
            var description = new ProjectDescription();
            var projectNode = doc.DocumentElement.SelectSingleNode("descendant::block[@type='Project']");
            // This stays empty when there is no Project block or no DefaultViewID, so then no
            // window with a non-empty ID is chosen as the default.
            var defaultWindow = "";

            if (projectNode != null)
            {
                var defaultWindowNode = projectNode.SelectSingleNode("DefaultViewID");
                if (defaultWindowNode != null)
                {
                    defaultWindow = defaultWindowNode.InnerText;
                }
            }
            var windows = doc.DocumentElement.SelectNodes("descendant::block[@type='Window']");
            var windowsList = new System.Collections.Generic.List<WindowDescription>();
            var windowMapper = new WindowMapper();
            for (int i = 0; i < windows.Count; i++)
            {
                var window = windowMapper.MapWindow(windows.Item(i));
                var windowId = windows.Item(i).Attributes?["ID"]?.Value;
                // If several blocks share the default ID, the last one mapped wins, because each
                // later match overwrites DefaultWindow.
                if(defaultWindow == windowId)
                {
                    description.DefaultWindow = window;
                }
                if (window != null)
                    windowsList.Add(window);
            }
            // The same loop runs again for DesktopWindow blocks, so their windows follow all
            // Window blocks in the Windows array.
            windows = doc.DocumentElement.SelectNodes("descendant::block[@type='DesktopWindow']");
            for (int i = 0; i < windows.Count; i++)
            {
                var window = windowMapper.MapWindow(windows.Item(i));
                var windowId = windows.Item(i).Attributes?["ID"]?.Value;
                if (defaultWindow == windowId)
                {
                    description.DefaultWindow = window;
                }
                if (window != null)
                    windowsList.Add(window);
            }
            description.Windows = windowsList.ToArray();

            return description;
        }
        #endregion
    }
}
