/*
 * Finds the caller's external IP address by downloading one web page and cutting out the text
 * between two fixed markers. The parameterless GetIPAddress reads GetPage, which scrapes the site
 * again on every read, and passes the page to the overload that does the extraction. That overload
 * can also take HTML that has already been saved.
 */
using System;

namespace CommonMyIP
{
    public class FindIpAddress : IProbeBase
    {
        public String GetPage
        {
            get
            {
                return CommonCS.CommonData.GetHtmlScrape(this.SiteAddress);
            }
        }

        public Uri SiteAddress
        {
            get
            {
                return new Uri(@"http://www.find-ip-address.org/");
            }
        }

        public String GetIPAddress()
        {
            return this.GetIPAddress(this.GetPage);
        }

        public String GetIPAddress(String html)
        {
            Int32 i;
            String sLeft;

            sLeft = "IP Finder for My IP (WAN IP)";

            // The search ignores case, so a change in the page's capitalisation still matches.
            i = html.IndexOf(sLeft, StringComparison.OrdinalIgnoreCase);

            if (i < 0)
            {
                // When a marker is missing, the whole page is printed to the console before the
                // exception, so the changed layout can be inspected.
                Console.WriteLine(html);
                throw new InvalidOperationException("start delimiter not found");
            }

            // The marker is 28 characters long, so a marker found at index 100 starts the slice at
            // 128.
            i += sLeft.Length;

            // The search for the end tag starts after the marker, so earlier closing tags on the
            // page are skipped.
            Int32 j = html.IndexOf("</div></TD>", i, StringComparison.OrdinalIgnoreCase);

            if (j < 0)
            {
                Console.WriteLine(html);
                throw new InvalidOperationException("end delimiter not found");
            }

            return html.Substring(i, j - i).Trim();
        }
    }
}
