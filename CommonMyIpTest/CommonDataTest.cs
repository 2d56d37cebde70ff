/*
 * Checks IsValidIPAddress on a boundary part (255 passes, 256 fails), a three-part address, an
 * address wrapped in markup, and null.
 */
using NUnit.Framework;
using CommonCS;

namespace CommonMyIpTest
{
    /// <summary>
    /// The address check that the live lookups rest on.
    /// </summary>
    [TestFixture]
    public class CommonDataTest
    {
        [Test]
        public void IsValidIPAddressTest()
        {
            Assert.IsTrue(CommonData.IsValidIPAddress("255.0.113.9"));
            Assert.IsFalse(CommonData.IsValidIPAddress("256.0.113.9"));
            Assert.IsFalse(CommonData.IsValidIPAddress("203.0.113"));
            Assert.IsFalse(CommonData.IsValidIPAddress("<div>203.0.113.9</div>"));
            Assert.IsFalse(CommonData.IsValidIPAddress(null));
        }
    }
}
