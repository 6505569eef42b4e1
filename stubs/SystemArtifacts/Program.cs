// Stand-in for FIREC.exe, the outside system-artifact collector that XtracTorq's Form3 runs:
// describes this machine, then lists its running processes.
namespace SystemArtifacts
{
	using System;
	using System.Diagnostics;
	using System.Linq;

	internal static class Program
	{
		private static void Main()
		{
			Console.WriteLine("Machine name: " + Environment.MachineName);
			Console.WriteLine("User name: " + Environment.UserName);
			Console.WriteLine("OS version: " + Environment.OSVersion);
			Console.WriteLine("Processor count: " + Environment.ProcessorCount);
			Console.WriteLine("Uptime: " + TimeSpan.FromSeconds(Stopwatch.GetTimestamp() / Stopwatch.Frequency));
			Console.WriteLine("Running processes (id, name):");
			var processes = Process.GetProcesses().OrderBy(p => p.Id).ToList();
			foreach (var process in processes)
			{
				Console.WriteLine("  " + process.Id + "  " + process.ProcessName);
			}
			Console.WriteLine(processes.Count + " processes running.");
		}
	}
}
