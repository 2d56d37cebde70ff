/*
 * Runs CommandDemo and MakeLog in this process and judges them by their effects: CommandDemo by
 * the entry it adds to the event log under the configured source, MakeLog by its console output.
 * Entries are counted before and after a run, so only the new entry is checked, whatever earlier
 * runs left.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using NUnit.Framework;

namespace ProgramsTest
{
    /// <summary>
    /// Runs the two programs' Main as their users start them; needs MONO_EVENTLOG_TYPE set to a
    /// local folder, as the README's test command does.
    /// </summary>
    [TestFixture]
    public class ProgramsTest
    {
        private static List<EventLogEntry> Entries(string source)
        {
            // A source that was never created has no entries, so zero comes back without opening a
            // log.
            if (!EventLog.SourceExists(source))
            {
                return new List<EventLogEntry>();
            }

            EventLog log = new EventLog(EventLog.LogNameFromSourceName(source, "."));
            // The log can hold other sources' entries, so they are filtered out; the test takes
            // Last() as the entry just written.
            return log.Entries.Cast<EventLogEntry>().Where(e => e.Source == source).ToList();
        }

        private static string RunMakeLog(params string[] args)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // Main is reached through the entry point, with args wrapped as its one parameter.
                typeof(MakeLog.Action).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                // Restores the real console even when Main throws, so later tests print normally.
                Console.SetOut(console);
            }

            return output.ToString();
        }

        [Test]
        public void CommandDemoWritesNumberedArgumentsTest()
        {
            string source = ConfigurationManager.AppSettings["EventSource"];
            int before = Entries(source).Count;

            CommandDemo.Program.Main(new[] { "a", "b" });

            List<EventLogEntry> after = Entries(source);
            Assert.AreEqual(before + 1, after.Count);
            Assert.AreEqual(EventLogEntryType.Information, after.Last().EntryType);
            Assert.AreEqual("1:a" + Environment.NewLine + "2:b" + Environment.NewLine, after.Last().Message);
        }

        [Test]
        public void MakeLogExistingNameTest()
        {
            if (!EventLog.SourceExists("TESTLOG"))
            {
                EventLog.CreateEventSource("TESTLOG", "TESTLOG");
            }

            StringAssert.Contains("Custom event log TESTLOG already exists.", RunMakeLog("testlog"));
        }

        [Test]
        public void MakeLogHelpTest()
        {
            StringAssert.Contains("Make Custom Event Log utility", RunMakeLog("ABCDEFGHI"));
            StringAssert.Contains("Make Custom Event Log utility", RunMakeLog("a?"));
        }
    }
}
