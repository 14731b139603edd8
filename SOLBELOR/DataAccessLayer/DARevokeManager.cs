/*
 * Wraps five certificate and issuer stored procedures. Each call opens its own connection, and a
 * using block closes it before the call returns. None of these methods catches exceptions, so
 * database errors reach the caller. Two methods run updates and return a count, one returns a
 * scalar, and two return filled DataSets.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.DataAccessLayer
{
    public static class DARevokeManager
    {
        #region Method Public Static

        /// <summary>
        /// ExecuteNonQuery reports the rows affected for this issuer id, or -1 if the procedure
        /// suppresses row counts.
        /// </summary>
        public static int usp_Certificate_ChangeRevokeTo2(int pIdCertificateIssuer)
        {
            using (SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection))
            {
                conn.Open();
                int output;
                SqlCommand cmd = new SqlCommand(DADataAccessProperties.usp_Certificate_ChangeRevokeTo2, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdCertificateIssuer", pIdCertificateIssuer);
                output = cmd.ExecuteNonQuery();
                return output;
            }
        }

        public static int usp_Certificate_EliminateStatus2()
        {
            using (var conn = new SqlConnection(DADataAccessProperties.Connection))
            {
                conn.Open();
                // The command is built and executed in one expression, and it takes no parameters.
                int output = new SqlCommand(DADataAccessProperties.usp_Certificate_EliminateStatus2, conn)
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                }.ExecuteNonQuery();
                return output;
            }
        }

        public static int usp_Certificate_SetRevoked(string serialNumber)
        {
            using (SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(DADataAccessProperties.usp_Certificate_SetRevoked, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CertificateSerialNumber", serialNumber);

                // ExecuteScalar reads the first column of the first row. It yields null when no
                // rows come back, which Convert.ToInt32 turns into 0. A DBNull value would throw
                // an exception instead.
                return Convert.ToInt32(cmd.ExecuteScalar());

            }
        }

        public static DataSet usp_CertificateIssuer_SelectUrl()
        {
            // The DataSet is created outside the using block so it can still be returned after the
            // connection is disposed. Fill copies the rows into it, so it needs no open connection
            // afterwards.
            DataSet output = new DataSet();
            using (SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(DADataAccessProperties.usp_CertificateIssuer_SelectUrl, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter r = new SqlDataAdapter();
                r.SelectCommand = cmd;
                r.Fill(output);
            }

            return output;
        }

        public static DataSet usp_CertificateIssuer_GetByCertificateIssuer(string pCertificateIssuer)
        {
            DataSet output = new DataSet();
            using (SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(DADataAccessProperties.usp_CertificateIssuer_GetByCertificateIssuer, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // AddWithValue infers the SQL type from the .NET string, so the issuer name is
                // sent as nvarchar.
                cmd.Parameters.AddWithValue("@CertificateIssuer", pCertificateIssuer);
                SqlDataAdapter r = new SqlDataAdapter();
                r.SelectCommand = cmd;
                r.Fill(output);
            }

            return output;
        }

        #endregion     
    }    
}
