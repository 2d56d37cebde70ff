using System;

namespace CommonMyIP
{
    /// <summary>
    /// interface for getting the external IP address
    /// </summary>
    public interface IProbeBase
    {
        /// <summary>
        /// html page results
        /// </summary>
        String GetPage { get; }

        /// <summary>
        /// url for the site
        /// </summary>
        Uri SiteAddress { get; }

        /// <summary>
        /// extract external IP address from the html results
        /// </summary>
        /// <returns>IP address</returns>
        String GetIPAddress();

        /// <summary>
        /// extract external IP address from the html results
        /// </summary>
        /// <param name="html">content of the html results page</param>
        /// <returns>IP address</returns>
        String GetIPAddress(String html);

    }
}
