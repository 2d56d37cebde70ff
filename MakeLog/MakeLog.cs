/*
 * Creates a Windows event log whose log name and source name are both the single command-line
 * argument. Main checks and upper-cases that name, then passes it to Action.MakeLog. Any other
 * argument count, or a name that fails the check, prints usage through Action.ShowHelp instead.
 */
using System;
using System.Diagnostics;
using System.Security.Permissions;

namespace MakeLog
{
	[RegistryPermission(SecurityAction.Demand,Unrestricted=true)]
	sealed class MakeLog
	{
		private MakeLog() {} // Private constructor prevents creatin instances
		
		[STAThread]
		static void Main(string[] args) 
		{
			if ((args.Length == 1))
			{
				string sLogName = args[0];
				// Accepts 1 to 8 characters with no question mark, so "/?" or an empty string
				// falls through to help.
				if ((sLogName.Length > 0) && (sLogName.Length <= 8) && (!sLogName.Contains("?")))
				{
					sLogName = sLogName.ToUpperInvariant();
					Action.MakeLog(sLogName);
				}
				else Action.ShowHelp();
			}
			else Action.ShowHelp();
		}
	}
	
	public sealed class Action
	{
		public static void MakeLog(string sLogName)
		{
			Console.WriteLine("");
			// An existing source leaves everything unchanged, so a second run only reports it.
			if (!EventLog.SourceExists(sLogName))
			{
				EventLog.CreateEventSource(sLogName,sLogName);
				Console.WriteLine("Created Event Source");
				EventLog jacLog = new EventLog();
				jacLog.Source = sLogName;
				// Raises the size limit to 4096 KB only when it is lower; a larger existing limit
				// is kept.
				if (jacLog.MaximumKilobytes<4096) jacLog.MaximumKilobytes = 4 * 1024;
				jacLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded,7);
				// Writes through the new source, placing a first record in the new log.
				jacLog.WriteEntry(sLogName+" created.");
				Console.WriteLine("If you have event viewer open, you must close it.");
				Console.WriteLine("Open an event viewer and select the "+sLogName+" custom event log.");
				Console.WriteLine("Right click and select properties");
				Console.WriteLine("You may need to run RegEdit to set permissions");
			}
			else Console.WriteLine("Custom event log "+sLogName+" already exists.");
			Console.WriteLine("");
		}
		
		public static void ShowHelp()
		{
			Console.WriteLine("");
			Console.WriteLine("Make Custom Event Log utility");
			Console.WriteLine("Arguments are:");
			Console.WriteLine("  MakeLog <LogName>");
			Console.WriteLine("  <LogName> The custom event log name must be from 1 to 8 long");
			Console.WriteLine("This application must be run locally with an account with administrative access.");
			Console.WriteLine("");
		}
	}
}
