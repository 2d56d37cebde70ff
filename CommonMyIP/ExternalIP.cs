/*
 * Records an external IP address by calling a stored procedure and returns the identity value it
 * reports back. LogFound builds its connection from the shared connection string, passes the
 * address as input and reads an integer output parameter. Any failure is written to the event log
 * and rethrown wrapped in a general data-layer exception.
 */
using System;

namespace CommonMyIP
{
    public class ExternalIP
    {
        /// <summary>
        /// log that an external IP address was found
        /// </summary>
        /// <param name="ipAddress">The external IP address that was found</param>
        /// <returns>IPAddressID</returns>
        public static Int32 LogFound(String ipAddress)
        {
            String lConnectionString = CommonCS.CommonData.ConnectionString;
            using (System.Data.SqlClient.SqlConnection lConnection = new System.Data.SqlClient.SqlConnection(lConnectionString))
            {
                System.Data.SqlClient.SqlCommand lCommand = new System.Data.SqlClient.SqlCommand("usp_ExternalIpLogFound", lConnection);
                lCommand.CommandType = System.Data.CommandType.StoredProcedure;

                try
                {
                    lCommand.Parameters.Add("@IPAddress", System.Data.SqlDbType.VarChar, 15);
                    lCommand.Parameters["@IPAddress"].Value = ipAddress;
                    lCommand.Parameters.Add("@Identity", System.Data.SqlDbType.Int);
                    // The procedure fills this output parameter, so it can only be read after
                    // ExecuteNonQuery returns.
                    lCommand.Parameters["@Identity"].Direction = System.Data.ParameterDirection.Output;

                    lCommand.Connection.Open();
                    lCommand.ExecuteNonQuery();

                    // The output goes through NullToInteger rather than a direct cast, so a DBNull
                    // identity is handled by that helper.
                    return CommonCS.CommonData.NullToInteger(lCommand.Parameters["@Identity"].Value);
                }
                catch (Exception ex)
                {
                    // The error is logged before rethrowing, and the original exception is kept as
                    // the inner exception.
                    CommonCS.CommonData.WriteEventError(ex, "Failure calling usp_ExternalIpLogFound");
                    throw new CommonCS.DalGeneralException("Failure calling usp_ExternalIpLogFound", ex);
                }
                finally
                {
                    // The finally block runs on both the return and the throw; the command is
                    // disposed here because only the connection is inside the using block.
                    if (lCommand.Connection != null)
                    {
                        lCommand.Connection.Close();
                    }

                    lCommand.Dispose();
                }
            }

        }
    }
}
