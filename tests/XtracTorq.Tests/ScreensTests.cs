/*
 * Exercises the program's Windows Forms screens in-process: most tests show a form, click its
 * buttons through PerformClick, and check which forms are open or visible and what text the
 * collection screen's text box receives. Collector tests pump messages until the collector's
 * closing line appears. The constructor and Dispose reset the working folder and close every open
 * form, so each test starts with no screens. Parallel runs are disabled because the tests share
 * Application.OpenForms, the working folder and the HOME variable.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace XtracTorq.Tests
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using Xunit;

	public sealed class ScreensTests : IDisposable
	{
		// The program's output folder, where this assembly is built: the forms open Assets/ and the collectors from the working folder.
		private static readonly string AppDir = Path.GetDirectoryName(typeof(Form1).Assembly.Location);

		public ScreensTests()
		{
			Environment.CurrentDirectory = AppDir;
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = AppDir;
			// Copies the forms first, since closing a form removes it from Application.OpenForms
			// while the loop runs.
			foreach (var form in Application.OpenForms.Cast<Form>().ToList())
			{
				form.Close();
			}
		}

		[Fact]
		public void StartOpensTheWelcomeScreen()
		{
			Form1 welcome = null;
			bool loaded = false;
			EventHandler idle = null;
			idle = (sender, e) =>
			{
				// Unsubscribes at once, so the checks run only on the first idle after the entry
				// point starts its message loop.
				Application.Idle -= idle;
				welcome = Application.OpenForms.OfType<Form1>().Single();
				loaded = welcome.Icon != null && welcome.BackgroundImage != null && welcome.Visible
					&& welcome.Controls.OfType<Button>().Any(button => button.Text == "Next");
				welcome.Close();
			};
			Application.Idle += idle;
			typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
			Assert.True(loaded);
			Assert.Equal("XtracTorq", welcome.Text);
		}

		[Fact]
		public void WelcomeNextOpensTheSecondScreen() => AssertOpens<Form1, Form2>("Next");

		[Fact]
		public void SecondNextOpensTheCollectionScreen() => AssertOpens<Form2, Form3>("Next");

		[Fact]
		public void ReportOpensTheLastScreen() => AssertOpens<Form3, Form4>("Report");

		[Fact]
		public void ExitEndsTheProgram()
		{
			Show<Form1>();
			var last = new Form4();
			// Closes Form4 after 30 seconds, so Application.Run returns even if the Exit click
			// never ends the loop.
			var deadline = new Timer { Interval = 30000, Enabled = true };
			deadline.Tick += (sender, e) => last.Close();
			// Clicks only once Form4 is shown inside the running loop.
			last.Shown += (sender, e) => Click(last, "Exit");
			Application.Run(last);
			deadline.Dispose();
			// An empty list proves Exit closed the earlier Form1 as well as Form4.
			Assert.Empty(Application.OpenForms);
		}

		[Fact]
		public void BrowserArtifactListsTheFirefoxHistory()
		{
			string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			string places = Path.Combine(home, ".mozilla", "firefox", "test.default", "places.sqlite");
			Directory.CreateDirectory(Path.GetDirectoryName(places));
			File.WriteAllText(places, "history");
			// Redirects HOME to the temporary folder for the collector it starts, then restores
			// the old value in finally even when the assertion fails.
			string realHome = Environment.GetEnvironmentVariable("HOME");
			Environment.SetEnvironmentVariable("HOME", home);
			try
			{
				Assert.Contains(places, Collect("Browser Artifact", "1 browser databases found."));
			}
			finally
			{
				Environment.SetEnvironmentVariable("HOME", realHome);
				Directory.Delete(home, true);
			}
		}

		[Fact]
		public void NetworkArtifactListsTheLoopback()
		{
			Assert.Contains("127.0.0.1", Collect("Network Artifact", " TCP connections and listeners."));
		}

		[Fact]
		public void SystemArtifactNamesTheMachine()
		{
			Assert.Contains("Machine name: " + Environment.MachineName, Collect("System Artifact", " processes running."));

			// Closing the screen while the collector still prints must not crash the program.
			var closed = Show<Form3>();
			Click(closed, "System Artifact");
			closed.Close();
			System.Threading.Thread.Sleep(5000);
		}

		[Fact]
		public void CompleteArtifactRunsTheThreeInOrder()
		{
			string output = Collect("Complete Artifact", " processes running.");
			int browser = output.IndexOf("Browser artifacts under ");
			int network = output.IndexOf(" TCP connections and listeners.");
			// The header positions check that the browser section comes before the network
			// section, and the network count line before the machine name.
			Assert.True(browser >= 0 && browser < output.IndexOf("Network interfaces:"));
			Assert.True(network >= 0 && network < output.IndexOf("Machine name: "));
		}

		[Fact]
		public void MissingOrBrokenCollectorIsReported()
		{
			var collection = Show<Form3>();
			var box = collection.Controls.OfType<TextBox>().Single();
			// An empty new working folder makes the relative path BrowserArtifacts/FACT.exe
			// missing.
			Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
			Click(collection, "Browser Artifact");
			Assert.Equal("Error: File not found - BrowserArtifacts/FACT.exe", box.Lines[0]);

			Directory.CreateDirectory("BrowserArtifacts");
			// A file that exists but is no program gives a different error on the second line.
			File.WriteAllText("BrowserArtifacts/FACT.exe", "not a program");
			Click(collection, "Browser Artifact");
			Assert.StartsWith("Error: ", box.Lines[1]);
			Assert.DoesNotContain("File not found", box.Lines[1]);
		}

		private static void AssertOpens<TFrom, TTo>(string button) where TFrom : Form, new() where TTo : Form
		{
			var from = Show<TFrom>();
			Click(from, button);
			var to = Application.OpenForms.OfType<TTo>().Single();
			Assert.True(to.Visible);
			// The first screen is hidden while the new one shows, and closing the new one also
			// disposes the first.
			Assert.False(from.Visible);
			to.Close();
			Assert.True(from.IsDisposed);
		}

		// Clicks a collection button and pumps messages until the collector's output ends with its closing line.
		private static string Collect(string button, string closingLine)
		{
			var collection = Show<Form3>();
			var box = collection.Controls.OfType<TextBox>().Single();
			Click(collection, button);
			var clock = Stopwatch.StartNew();
			// The 60-second cap stops a missing closing line from hanging the test, and whatever
			// text arrived is returned.
			while (!box.Text.Contains(closingLine) && clock.Elapsed < TimeSpan.FromSeconds(60))
			{
				Application.DoEvents();
			}
			return box.Text;
		}

		private static T Show<T>() where T : Form, new()
		{
			var form = new T();
			form.Show();
			return form;
		}

		private static void Click(Form form, string text)
		{
			form.Controls.OfType<Button>().Single(button => button.Text == text).PerformClick();
		}
	}
}
