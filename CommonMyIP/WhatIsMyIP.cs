/*
 * Reads the external IP address from a page whose whole body is taken as the address, so no
 * markers are searched for.
 */
using System;

namespace CommonMyIP
{
    public class WhatIsMyIP : IProbeBase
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
                return new Uri(@"http://www.whatismyip.com/automation/n09230945.asp");
            }
        }

        public String GetIPAddress()
        {
            return this.GetIPAddress(this.GetPage);
        }

        public String GetIPAddress(String html)
        {
            // Only the surrounding whitespace is removed; the rest of the text is returned exactly
            // as downloaded.
            return html.Trim();
        }

    }
}
