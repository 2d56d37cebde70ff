/*
 * Gets the external IP address from a scraped page by taking the text between a fixed opening div
 * marker and the next closing div. GetIPAddress fetches the page through GetPage, which downloads
 * it on every read. The overload then extracts the address and also accepts HTML that was fetched
 * earlier.
 */
using System;

namespace CommonMyIP
{
    public class GetIP : IProbeBase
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
                return new Uri(@"http://www.getip.com/");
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

            sLeft = "<div id=rp>";

            // The search ignores case, so an opening tag written in capitals also matches.
            i = html.IndexOf(sLeft, StringComparison.OrdinalIgnoreCase);

            if (i < 0)
            {
                Console.WriteLine(html);
                throw new InvalidOperationException("start delimiter not found");
            }

            // The marker is 11 characters long, so a match at index 40 starts the address at 51.
            i += sLeft.Length;

            // The search starts after the marker, so the first closing div after it ends the
            // slice.
            Int32 j = html.IndexOf("</div>", i, StringComparison.OrdinalIgnoreCase);

            if (j < 0)
            {
                Console.WriteLine(html);
                throw new InvalidOperationException("end delimiter not found");
            }

            // Trim removes the whitespace around the address but no markup.
            return html.Substring(i, j - i).Trim();
        }
    }
}
