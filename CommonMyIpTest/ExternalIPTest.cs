/*
 * Calls ExternalIP.LogFound against the database named by CommonData.ConnectionString, first for
 * consecutive identities, then with the connection string pointed at a closed port to see the
 * failure wrapped in DalGeneralException.
 */
using System;
using NUnit.Framework;
using CommonMyIP;
using CommonCS;

namespace CommonMyIpTest
{
    /// <summary>
    /// Runs against the SQL Server stand-in that the README's test command starts.
    /// </summary>
    [TestFixture]
    public class ExternalIPTest
    {
        [Test]
        public void LogFoundReturnsIncreasingIdentitiesTest()
        {
            Int32 first = ExternalIP.LogFound("203.0.113.7");
            Int32 second = ExternalIP.LogFound("198.51.100.20");
            Assert.IsTrue(first > 0);
            // Holds only while nothing else logs an address between the two calls.
            Assert.AreEqual(first + 1, second);
        }

        [Test]
        public void LogFoundWithoutServerThrowsDalGeneralExceptionTest()
        {
            String connectionString = CommonData.ConnectionString;
            // Nothing listens on port 1.
            CommonData.ConnectionString = connectionString.Replace("127.0.0.1,14330", "127.0.0.1,1") + ";Connect Timeout=3";
            try
            {
                DalGeneralException ex = Assert.Throws<DalGeneralException>(() => ExternalIP.LogFound("203.0.113.7"));
                Assert.IsInstanceOf<System.Data.SqlClient.SqlException>(ex.InnerException);
            }
            finally
            {
                // Restores the shared static setting so later tests in the same process reach the
                // server again.
                CommonData.ConnectionString = connectionString;
            }
        }
    }
}
