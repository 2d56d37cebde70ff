using System;
using NUnit.Framework;
using CommonMyIP;
using CommonCS;

namespace CommonMyIpTest
{
	/// <summary>
	/// NUnit finds the tests through this attribute and the Test attributes below; the Ignore ones
	/// are skipped unless run on their own.
	/// </summary>
	[TestFixture]
	public class MyIPAddressTest
	{
		[Test]
		public void FindIpAddressGetIPAddressTest1()
		{
			// The address comes at the end of the div text, after prose that holds "(WAN IP)" and
			// other words. The helper must pick out only the dotted address and stop before
			// "</div></TD>".
			string sPage = @"<div style=""background-color:b9d2ff; font-weight:bolder; color:#980000; font-size: 15px"">IP Address Lookup - IP Finder for My IP (WAN IP) 203.0.113.91</div></TD>";
			// The local variable has the same name as its type, which C# allows; the call on the
			// next line still resolves.
			FindIpAddress FindIpAddress = new FindIpAddress();
			string	sIPAddress = FindIpAddress.GetIPAddress(sPage);
			Assert.AreEqual( "203.0.113.91", sIPAddress );
		}

        /// <summary>
        /// The parameterless overload's result is not fixed ahead of time, so this test cannot
        /// compare it to a literal.
        /// </summary>
        [Test, Ignore("Only run manually")]
        public void FindIpAddressGetIPAddressTest2()
        {
            FindIpAddress FindIpAddress = new FindIpAddress();
            string sIPAddress = FindIpAddress.GetIPAddress();
            Console.WriteLine("result=" + sIPAddress);
            // The real address is unknown, so this only checks that the value has a valid form,
            // not which address it is.
            Assert.IsTrue(CommonData.IsValidIPAddress(sIPAddress));
        }

		[Test]
		public void GetIPGetIPAddressTest1()
		{
			// This is the smallest case: the address is the whole text of the element with id
			// "rp", with nothing around it.
			string sPage = @"<div id=rp>203.0.113.91</div>";
			GetIP GetIP = new GetIP();
			string	sIPAddress = GetIP.GetIPAddress(sPage);
			Assert.AreEqual( "203.0.113.91", sIPAddress );
		}
        [Test, Ignore("Only run manually")]
        public void GetIPGetIPAddressTest2()
        {
            GetIP GetIP = new GetIP();
            string sIPAddress = GetIP.GetIPAddress();
            Console.WriteLine("result=" + sIPAddress);
            Assert.IsTrue(CommonData.IsValidIPAddress(sIPAddress));
        }

		[Test]
		public void IPAddressLocationGetIPAddressTest1()
		{
			// The address follows "&nbsp;", so the helper must skip the entity as well as the span
			// markup and return only the dotted address.
			string sPage = @"<span class=""myipaddress"">&nbsp;203.0.113.91</span>";
			IPAddressLocation IPAddressLocation = new IPAddressLocation();
			string	sIPAddress = IPAddressLocation.GetIPAddress(sPage);
			Assert.AreEqual( "203.0.113.91", sIPAddress );
		}
		/// <summary>
		/// Writing Test and Ignore as separate attributes has the same effect as the combined form
		/// used on the other manual tests.
		/// </summary>
		[Test]
        [Ignore("Only run manually")]
        public void IPAddressLocationGetIPAddressTest2()
        {
            IPAddressLocation IPAddressLocation = new IPAddressLocation();
            string sIPAddress = IPAddressLocation.GetIPAddress();
            Console.WriteLine("result=" + sIPAddress);
            Assert.IsTrue(CommonData.IsValidIPAddress(sIPAddress));
        }


		[Test]
		public void LawrenceGoetzGetIPAddressTest1()
		{
            // The address comes after many scripts, HTML comments and other numbers such as widths
            // and heights. It sits after a "<BR>", a newline and runs of spaces inside an h1, and
            // the page ends without closing tags. The helper must skip the earlier digits, trim
            // the whitespace and not need a complete document.
            string sPage = "<HTML><HEAD>  <META NAME=\"description\" CONTENT=\"Find the IP address of your connection to the internet.\">  <META NAME=\"keywords\" CONTENT=\"ip, IP, address, dynamic, dhcp, change, ipaddress, ip address, network, ISP, internet, provider, providor, inet, net, localhost, local, host, look, up, look up, system, computer, windows, information, info, dns, name\">  <TITLE>IP Info - Find your IP address</TITLE><meta http-equiv=\"Content-Type\" content=\"text/html; charset=iso-8859-1\"></HEAD><BODY BGCOLOR=\"#FFFFFF\" link=\"#0099FF\" vlink=\"#0099FF\" alink=\"#0099FF\"><div align=\"center\">   <table width=\"100%\" border=\"1\">    <tr>      <td valign=\"top\"> \t  <!--<p> <strong><a href=\"http://members.example/sample/sounds/\"><img src=\"sample-sounds2.jpg\" width=\"144\" height=\"177\" border=\"0\"></a></strong>         </p> -->          <script type=\"text/javascript\"><!--google_ad_client = \"pub-0000000000000000\";google_ad_width = 160;google_ad_height = 600;google_ad_format = \"160x600_as\";google_ad_channel =\"\";google_ad_type = \"text_image\";google_color_border = \"B0E0E6\";google_color_bg = \"FFFFFF\";google_color_link = \"000000\";google_color_url = \"336699\";google_color_text = \"333333\";//--></script>          <script type=\"text/javascript\"  src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js\"></script>          <BR>        <p>          <script type=\"text/javascript\"><!--google_ad_client = \"pub-0000000000000000\";google_ad_width = 160;google_ad_height = 600;google_ad_format = \"160x600_as\";google_ad_channel =\"\";google_ad_type = \"text_image\";google_color_border = \"B0E0E6\";google_color_bg = \"FFFFFF\";google_color_link = \"000000\";google_color_url = \"336699\";google_color_text = \"333333\";//--></script>          <script type=\"text/javascript\"  src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js\"></script>          <BR>          <br>          <script type=\"text/javascript\"><!--google_ad_client = \"pub-0000000000000000\";google_ad_width = 120;google_ad_height = 60;google_ad_format = \"120x60_as_rimg\";google_cpa_choice = \"CPA_CHOICE_PLACEHOLDER\";//--></script>          <script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js\"></script>        </p><!--        <p align=\"center\"><a href=\"http://members.example/sample/sounds/\"><img src=\"listen-sample.jpg\" width=\"116\" height=\"165\" border=\"0\"></a>         </p>\t\t-->\t\t</td>      <td valign=\"top\"><div align=\"center\">          <h1>IP Info, see your IP address</h1>        </div>        <p align=\"center\"><strong><font color=\"#FF0000\">If you don't see your           IP information, wait a few seconds and then hit Reload. </font></strong>         <table width=\"100%\" border=\"1\">          <tr>            <td height=\"138\" bgcolor=\"#CCCCCC\"> <table border=\"0\" align=\"center\">                <tr>                  <td align=\"left\"><h1>Your IP address is<BR>\n                      203.0.113.91                    </h1>\t\t\t  </td>                </tr>              </table>";
			LawrenceGoetz LawrenceGoetz = new LawrenceGoetz();
			string	sIPAddress = LawrenceGoetz.GetIPAddress(sPage);
			// Passing requires the surrounding spaces and newline to be gone from the returned
			// string.
			Assert.AreEqual( "203.0.113.91", sIPAddress );
		}
        [Test, Ignore("Only run manually")]
        public void LawrenceGoetzGetIPAddressTest2()
        {
            LawrenceGoetz LawrenceGoetz = new LawrenceGoetz();
            string sIPAddress = LawrenceGoetz.GetIPAddress();
            Console.WriteLine("result=" + sIPAddress);
            Assert.IsTrue(CommonData.IsValidIPAddress(sIPAddress));
        }

		[Test]
		public void WhatIsMyIPGetIPAddressTest1()
		{
			// Here the whole page is just the address, so this helper must cope with input that
			// has no markup at all.
			string sPage = @"203.0.113.91";
			WhatIsMyIP WhatIsMyIP = new WhatIsMyIP();
			string	sIPAddress = WhatIsMyIP.GetIPAddress(sPage);
			Assert.AreEqual( "203.0.113.91", sIPAddress );
		}
		[Test]
		[Ignore("Only run manually")]
        public void WhatIsMyIPGetIPAddressTest2()
        {
            WhatIsMyIP WhatIsMyIP = new WhatIsMyIP();
            string sIPAddress = WhatIsMyIP.GetIPAddress();
            Console.WriteLine("result=" + sIPAddress);
            // This is the same format-only check as the other manual tests.
            Assert.IsTrue(CommonData.IsValidIPAddress(sIPAddress));
        }

	}
}
