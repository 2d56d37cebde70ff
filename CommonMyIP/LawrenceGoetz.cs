/*
 * Gets the external IP address from a scraped page whose heading holds the address after a fixed
 * lead-in text. GetIPAddress downloads the page through GetPage on every call. The overload then
 * returns the trimmed text between that lead-in and the closing heading tag.
 */
using System;

namespace CommonMyIP
{
    public class LawrenceGoetz : IProbeBase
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
                return new Uri(@"http://www.ipinfo-probe.example/programs/ipinfo/");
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

            sLeft = @"<h1>Your IP address is<BR>";

            // The search ignores case, so the line break tag matches whether it is written as BR
            // or br.
            i = html.IndexOf(sLeft, StringComparison.OrdinalIgnoreCase);

            if (i < 0)
            {
                Console.WriteLine(html);
                throw new InvalidOperationException("start delimiter not found");
            }

            // The marker is 26 characters long, so a match at index 0 starts the address at 26.
            i += sLeft.Length;

            // The search starts after the marker, so the first closing heading after it ends the
            // slice.
            Int32 j = html.IndexOf("</h1>", i, StringComparison.OrdinalIgnoreCase);

            if (j < 0)
            {
                Console.WriteLine(html);
                throw new InvalidOperationException("end delimiter not found");
            }

            // Trim drops the whitespace or newline that may follow the line break tag.
            return html.Substring(i, j - i).Trim();
        }

    }
}
