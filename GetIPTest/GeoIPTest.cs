/*
 * NUnit tests that call the static GeoIP lookups for one fixed address and compare each returned
 * field with an expected string. They also check that bad arguments raise specific exceptions.
 */
using NUnit.Framework;
using System;
using GetIp;

namespace GetIPTest
{
    public class GeoIPTest
    {
        /// <summary>
        /// All three tests share this address, and every expected value below depends on it, so
        /// changing it means updating each assertion.
        /// </summary>
        private const string IpAddress = "63.251.35.101";

        /// <summary>
        /// 获得ip对应城市测试
        /// </summary>
        [Test]
        public void GetCityTest()
        {
            // One call is made per field, chosen by the CityReturn value, and results are compared
            // as exact strings, so latitude and longitude must match their text formatting too.
            var cityName = GeoIP.GetCity(IpAddress, CityReturn.CityName);
            var latitude = GeoIP.GetCity(IpAddress, CityReturn.Latitude);
            var longitude = GeoIP.GetCity(IpAddress, CityReturn.Longitude);
            var zipCode = GeoIP.GetCity(IpAddress, CityReturn.ZipCode);
            Console.WriteLine("cityName=" + cityName);
            Assert.AreEqual("Newark", cityName);
            Console.WriteLine("latitude=" + latitude);
            Assert.AreEqual("33.0095", latitude);
            Console.WriteLine("longitude=" + longitude);
            Assert.AreEqual("-97.4746", longitude);
            Console.WriteLine("zipCode=" + zipCode);
            Assert.AreEqual("76071", zipCode);
        }

        /// <summary>
        /// 获得ip对应国家测试
        /// </summary>
        [Test]
        public void GetCountryTest()
        {
            var countryCode = GeoIP.GetCountry(IpAddress, CountryReturn.CountryCode);
            var countryName = GeoIP.GetCountry(IpAddress, CountryReturn.CountryName);
            Console.WriteLine("countryCode=" + countryCode);
            Assert.AreEqual("US", countryCode);
            Console.WriteLine("countryName=" + countryName);
            Assert.AreEqual("United States", countryName);
        }

        [Test]
        public void ArgumentErrorTest()
        {
            // An empty address must throw ArgumentException.
            Assert.Throws<ArgumentException>(() => GeoIP.GetCity("", CityReturn.CityName));
            // The test expects 9, cast to CountryReturn, to be rejected as out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => GeoIP.GetCountry(IpAddress, (CountryReturn)9));
        }
    }
}
