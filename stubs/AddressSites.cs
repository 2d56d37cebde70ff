// Stand-in for the five web sites whose pages CommonMyIP's probes read (FindIpAddress, GetIP,
// IPAddressLocation, LawrenceGoetz, WhatIsMyIP). It is reached as an HTTP proxy (http_proxy) and
// serves each site's page, in the layout its probe parses, holding the address that the request
// came from as seen here. Any other host or path gets 404.
using System;
using System.Collections.Generic;

namespace Stubs
{
    internal static class AddressSites
    {
        private static readonly Dictionary<String, String> Pages = new Dictionary<String, String>
        {
            ["http://www.find-ip-address.org/"] = "<html><body><table><tr><TD><div style=\"font-weight:bolder\">IP Address Lookup - IP Finder for My IP (WAN IP) {0}</div></TD></tr></table></body></html>",
            ["http://www.getip.com/"] = "<html><body><div id=rp>{0}</div></body></html>",
            ["http://www.ipaddresslocation.org/"] = "<html><body><span class=\"myipaddress\">&nbsp;{0}</span></body></html>",
            ["http://www.ipinfo-probe.example/programs/ipinfo/"] = "<HTML><BODY><table><tr><td><h1>Your IP address is<BR>\n  {0}  </h1></td></tr></table></BODY></HTML>",
            ["http://www.whatismyip.com/automation/n09230945.asp"] = "{0}",
        };

        public static (Int32, String, String) Answer(HttpRequest request)
        {
            Console.WriteLine("AddressSites: " + request.Method + " " + request.Url + " from " + request.Remote);
            return Pages.TryGetValue(request.Url.GetLeftPart(UriPartial.Path), out String page)
                ? (200, "text/html", String.Format(page, request.Remote))
                : (404, "text/plain", "not found");
        }
    }
}
