// Stand-in of Foundation, only the members the program calls.
using System;

namespace Foundation
{
	[AttributeUsage(AttributeTargets.Class)]
	public class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name)
		{
		}
	}

	public class NSUrl
	{
		internal NSUrl(string path)
		{
			Path = path;
		}

		public string Path { get; }
	}
}
