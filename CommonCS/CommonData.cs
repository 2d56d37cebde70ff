/*
 * Reads the connection string once, on first use, and keeps it replaceable through the setter; the
 * event source is read from AppSettings on each log write.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;

namespace CommonCS
{
    /// <summary>
    /// Shared helpers: settings from the running program's config file, the event log, page
    /// fetching and address checks.
    /// </summary>
    public static class CommonData
    {
        /// <summary>
        /// Null-conditional access leaves this null, rather than throwing, when the config has no
        /// such entry.
        /// </summary>
        private static String connectionString = ConfigurationManager.ConnectionStrings["ConnectionString"]?.ConnectionString;

        /// <summary>
        /// The "ConnectionString" entry of the config file's connectionStrings.
        /// </summary>
        public static String ConnectionString
        {
            get => connectionString;
            // A new value holds for every later caller; ExternalIPTest swaps it and restores it in
            // a finally.
            set => connectionString = value;
        }

        /// <summary>
        /// The event source named by the config file's "EventSource" appSetting.
        /// </summary>
        private static String EventSource => ConfigurationManager.AppSettings["EventSource"];

        public static Int32 NullToInteger(object value)
        {
            // DBNull counts as null and gives 0; other values go through Convert.ToInt32, so "12"
            // gives 12 and text like "x" throws.
            if (value == null || value == DBNull.Value)
            {
                return 0;
            }

            return Convert.ToInt32(value);
        }

        public static void WriteEventError(Exception ex, String message)
        {
            EventLog.WriteEntry(EventSource, message + Environment.NewLine + ex, EventLogEntryType.Error);
        }

        public static void WriteEventInformation(String message)
        {
            EventLog.WriteEntry(EventSource, message, EventLogEntryType.Information);
        }

        public static String GetHtmlScrape(Uri address)
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadString(address);
            }
        }

        public static Boolean IsValidIPAddress(String ipAddress)
        {
            // Null is matched as empty text and fails; the anchors reject an address with tags or
            // words around it.
            Match match = Regex.Match(ipAddress ?? String.Empty, @"^([0-9]{1,3})\.([0-9]{1,3})\.([0-9]{1,3})\.([0-9]{1,3})$");
            if (!match.Success)
            {
                return false;
            }

            for (Int32 i = 1; i <= 4; i++)
            {
                if (Int32.Parse(match.Groups[i].Value) > 255)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
