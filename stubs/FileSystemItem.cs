// Stand-in of the framework's file system item, only the members the program calls.
using System.IO;

namespace Einhugur
{
	public class FileSystemItem
	{
		public FileSystemItem(string path)
		{
			FullPath = Path.GetFullPath(path);
		}

		public string FullPath { get; }

		public string Name => Path.GetFileName(FullPath);

		public bool Exists => File.Exists(FullPath) || Directory.Exists(FullPath);

		public FileSystemItem Child(string name)
		{
			return new FileSystemItem(Path.Combine(FullPath, name));
		}

		public void CreateDirectory()
		{
			Directory.CreateDirectory(FullPath);
		}
	}
}
