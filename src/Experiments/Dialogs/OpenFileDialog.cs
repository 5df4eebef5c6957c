using AppKit;
using Einhugur;

namespace AppGenerator.Experiments.Dialogs
{
	/// <summary>
	/// Asks the user for one existing file of the given types, such as "xojo_xml_project" (no dot).
	/// </summary>
	public static class OpenFileDialog
	{
		/// <summary>
		/// Returns null when the user cancels.
		/// </summary>
		public static FileSystemItem Show(string[] fileTypes)
		{
			var panel = NSOpenPanel.OpenPanel;
			panel.Title = "Open";
			panel.AllowedFileTypes = fileTypes;
			if (panel.RunModal() != 1)
			{
				return null;
			}
			return new FileSystemItem(panel.Url.Path);
		}
	}
}
