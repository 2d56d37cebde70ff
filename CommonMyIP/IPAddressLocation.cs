/*
 * Gets the external IP address by scraping a page and taking the text of a span marked with a
 * class attribute. The parameterless GetIPAddress downloads the page through GetPage on every
 * call. The overload then slices out the address between the marker and the next closing span.
 */
using System;

namespace CommonMyIP
{
    public class IPAddressLocation : IProbeBase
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
                return new Uri(@"http://www.ipaddresslocation.org/");
            }
        }

        public String GetIPAddress()
        {
            return this.GetIPAddress(GetPage);
        }

        public String GetIPAddress(String html)
        {
            Int32 i;
            String sLeft;

            // The non-breaking-space entity is part of the marker, so it is skipped along with the
            // marker; Trim would not remove it.
            sLeft = "<span class=\"myipaddress\">&nbsp;";

            i = html.IndexOf(sLeft, StringComparison.OrdinalIgnoreCase);

            if (i < 0)
            {
                Console.WriteLine(html);
                throw new InvalidOperationException("start delimiter not found");
            }

            // The marker is 32 characters long, so a match at index 10 starts the address at 42.
            i += sLeft.Length;

            // The search starts after the marker, so only the span that holds the address is
            // closed.
            Int32 j = html.IndexOf("</span>", i, StringComparison.OrdinalIgnoreCase);

            if (j < 0)
            {
                Console.WriteLine(html);
                throw new InvalidOperationException("end delimiter not found");
            }

            // Trim removes plain whitespace left inside the span.
            return html.Substring(i, j - i).Trim();
        }
    }
}
