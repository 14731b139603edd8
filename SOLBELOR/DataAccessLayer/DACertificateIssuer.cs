/*
 * Runs the certificate-issuer select stored procedure and loads every result set it returns into a
 * DataSet. Any database error is swallowed, and null is returned instead.
 */
using System.Data;
using System.Data.SqlClient;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.DataAccessLayer
{
    public class DACertificateIssuer
    {
        public static DataSet GetAllCertificateIssuer()
        {
            SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection);

            try
            {
                conn.Open();
                SqlCommand cmd;
                cmd = new SqlCommand(DADataAccessProperties.usp_CertificateIssuer_Select, conn);
                cmd.CommandType = CommandType.StoredProcedure;

                DataSet dsResults = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dsResults);

                cmd.Dispose();
                cmd = null;

                return dsResults;
            }
            catch
            {
                // Any failure, from opening the connection through Fill, ends here. Callers must
                // test for null rather than catch an exception.
                return null;                
            }
            finally
            {
                // This runs on both paths, after the return value has been chosen.
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }
    }
}
