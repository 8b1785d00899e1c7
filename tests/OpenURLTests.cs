using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
	// Runs the built OpenURL.exe under mono, as a user would, with stubs/browser as $BROWSER and no desktop.
	public class OpenURLTests
	{
		[Fact]
		public void HandsTheFirstArgumentToTheBrowser()
		{
			Assert.Equal("browser: https://example.com/?q=1#top\n", Run("https://example.com/?q=1#top", "ignored"));
			string file = Path.Combine(Path.GetTempPath(), "open url.txt");
			File.WriteAllText(file, "");
			Assert.Equal("browser: " + file + "\n", Run(file));
		}

		[Fact]
		public void DoesNothingWithoutAnArgument()
		{
			Assert.Equal("", Run());
		}

		static string Run(params string[] args)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "stubs", "browser"))) dir = Path.GetDirectoryName(dir);
			var start = new ProcessStartInfo("mono", string.Join(" ", new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OpenURL.exe") }.Concat(args).Select(a => "\"" + a + "\""))) {
				UseShellExecute = false, RedirectStandardOutput = true
			};
			start.EnvironmentVariables["BROWSER"] = Path.Combine(dir, "stubs", "browser");
			start.EnvironmentVariables.Remove("DISPLAY");
			using (Process process = Process.Start(start)) {
				// The browser inherits the output, so reading to the end waits for it too.
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				Assert.Equal(0, process.ExitCode);
				return output;
			}
		}
	}
}
