// Stand-in for Fact-NetworkArtifacts.exe, the outside network-artifact collector that XtracTorq's
// Form3 runs: lists the network interfaces, then the active TCP connections and listeners.
namespace NetworkArtifacts
{
	using System;
	using System.Linq;
	using System.Net.NetworkInformation;

	internal static class Program
	{
		private static void Main()
		{
			Console.WriteLine("Network interfaces:");
			foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
			{
				Console.WriteLine(nic.Name + " (" + nic.NetworkInterfaceType + ") " + nic.OperationalStatus);
				foreach (var address in nic.GetIPProperties().UnicastAddresses)
				{
					Console.WriteLine("  " + address.Address);
				}
			}

			var tcp = IPGlobalProperties.GetIPGlobalProperties();
			var rows = tcp.GetActiveTcpConnections().Select(c => c.LocalEndPoint + "  " + c.RemoteEndPoint + "  " + c.State).ToList();
			// Mono lists the listeners among the connections (state Listen); .NET Framework lists them apart.
			if (Type.GetType("Mono.Runtime") == null)
			{
				rows.AddRange(tcp.GetActiveTcpListeners().Select(listener => listener + "  *  Listen"));
			}
			Console.WriteLine("TCP connections and listeners (local, remote, state):");
			rows.ForEach(row => Console.WriteLine("  " + row));
			Console.WriteLine(rows.Count + " TCP connections and listeners.");
		}
	}
}
