// Stand-in for FACT.exe, the outside browser-artifact collector that XtracTorq's Form3 runs:
// lists the browsers' history and cookie databases under the current user's home folder.
namespace BrowserArtifacts
{
	using System;
	using System.IO;
	using System.Linq;

	internal static class Program
	{
		private static void Main()
		{
			string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
			string[] browsers = { ".mozilla/firefox", ".config/chromium", ".config/google-chrome" };
			string[] databases = { "places.sqlite", "cookies.sqlite", "History", "Cookies" };
			var found = browsers.Select(b => Path.Combine(home, b)).Where(Directory.Exists)
				.SelectMany(b => Directory.EnumerateFiles(b, "*", SearchOption.AllDirectories))
				.Where(f => databases.Contains(Path.GetFileName(f))).ToList();

			Console.WriteLine("Browser artifacts under " + home);
			foreach (var file in found.Select(f => new FileInfo(f)))
			{
				Console.WriteLine(file.FullName + "  " + file.Length + " bytes  last written " + file.LastWriteTime);
			}
			Console.WriteLine(found.Count == 0 ? "No browser history or cookie databases found." : found.Count + " browser databases found.");
		}
	}
}
