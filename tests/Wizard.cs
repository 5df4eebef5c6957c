using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace AppGenerator.Tests
{
	/// <summary>
	/// Runs the built program as a user does: commands on its standard input, the screen on its
	/// standard output.
	/// </summary>
	static class Wizard
	{
		public static string Run(params string[] commands)
		{
			var info = new ProcessStartInfo("dotnet", "exec \"" + Path.Combine(AppContext.BaseDirectory, "AppGenerator.dll") + "\"")
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true
			};
			using var process = Process.Start(info);
			process.StandardInput.Write(string.Join("\n", commands) + "\n");
			process.StandardInput.Close();
			var output = process.StandardOutput.ReadToEndAsync();
			Assert.True(process.WaitForExit(60000));
			Assert.Equal(0, process.ExitCode);
			return output.Result;
		}

		/// <summary>
		/// The window as it was printed last.
		/// </summary>
		public static string LastScreen(string output)
		{
			return output.Substring(output.LastIndexOf("== Einhugur Forms - Project generator =="));
		}

		/// <summary>
		/// Commands that fill page one validly, with the given names.
		/// </summary>
		public static string[] PageOne(string projectName = "MyApp", string bundle = "com.example.myapp", string nameSpace = "MyApp")
		{
			return new[] { "type 3 My App", "type 5 " + bundle, "type 7 " + projectName, "type 9 " + nameSpace };
		}

		public static string[] Then(this string[] commands, params string[] more)
		{
			return commands.Concat(more).ToArray();
		}

		public static string TempFolder()
		{
			var path = Path.Combine(Path.GetTempPath(), "appgen-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(path);
			return path;
		}
	}
}
