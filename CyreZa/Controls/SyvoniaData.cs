/*
 * Wraps one password-protected SQL Server Compact file in the application's Data folder behind a
 * single shared instance. Every method reuses the same connection and command object and
 * overwrites its text and type per call, so state carries over between calls. Execute, Exists and
 * GetOne open the connection, run one statement and close it again, also on failure. GetTable
 * instead lets the data adapter manage the connection.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlServerCe;

namespace CyreZa.Controls
{
    public class SyvoniaData
    {
        /// <summary>
        /// Created when the type is first used; because the constructor is private, this is the
        /// only instance, and an exception in the constructor surfaces as a type initialization
        /// failure.
        /// </summary>
        public static SyvoniaData hData = new SyvoniaData();
        SqlCeConnection sqlceConn;
        SqlCeCommand sqlceCmd;

        private SyvoniaData()
        {
            try
            {
                sqlceConn = new SqlCeConnection();
                // BaseDirectory ends with a separator, so GetDirectoryName only strips that
                // separator: "C:\App\" becomes "C:\App", giving "C:\App\Data\Data.sdf".
                sqlceConn.ConnectionString = "Data Source=" + Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory) + "\\Data\\Data.sdf;Password=YOUR_DB_PASSWORD;Persist Security Info=True;";
                sqlceCmd = new SqlCeCommand();
                sqlceCmd.Connection = sqlceConn;
                sqlceCmd.CommandTimeout = 0;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Fill opens the closed connection itself and closes it afterwards, which is why no
        /// OpenConn or CloseConn call appears here.
        /// </summary>
        public DataTable GetTable(string sqlstr)
        {
            DataSet ds = new DataSet();
            try
            {
                sqlceCmd.CommandText = sqlstr;
                sqlceCmd.CommandType = CommandType.Text;
                SqlCeDataAdapter adapter = new SqlCeDataAdapter();
                adapter.SelectCommand = sqlceCmd;
                adapter.Fill(ds);

                return ds.Tables[0]??new DataTable();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true only when at least one row is affected, so an UPDATE whose WHERE matches
        /// nothing gives false.
        /// </summary>
        public bool Execute(string sqlStr)
        {
            try
            {
                sqlceCmd.CommandType = CommandType.Text;
                sqlceCmd.CommandText = sqlStr;
                OpenConn();
                bool changed = sqlceCmd.ExecuteNonQuery() > 0;
                CloseConn();
                return changed;
            }
            catch (Exception ex)
            {
                // A failed statement must not leave the shared connection open.
                CloseConn();
                throw;
            }
        }

        /// <summary>
        /// ExecuteScalar gives null only when no row comes back; a row whose first column is NULL
        /// yields DBNull, which still counts as existing.
        /// </summary>
        public bool Exists(string sqlStr)
        {
            try
            {
                sqlceCmd.CommandType = CommandType.Text;
                sqlceCmd.CommandText = sqlStr;
                OpenConn();
                object value = sqlceCmd.ExecuteScalar();
                CloseConn();
                return value != null;
            }
            catch (Exception ex)
            {
                CloseConn();
                throw;
            }
        }

        public bool Execute(string sqlStr, string imgName, byte[] byteImg)
        {
            try
            {
                sqlceCmd.CommandType = CommandType.Text;
                sqlceCmd.CommandText = sqlStr;
                SqlCeParameter parameter = new SqlCeParameter(imgName, SqlDbType.Image);
                parameter.Value = byteImg;
                // Clears first so no earlier parameter lingers, and again afterwards so the plain
                // Execute overload runs with no leftover @Logo parameter.
                sqlceCmd.Parameters.Clear();
                sqlceCmd.Parameters.Add(parameter);
                OpenConn();
                bool changed = sqlceCmd.ExecuteNonQuery() > 0;
                sqlceCmd.Parameters.Clear();
                CloseConn();
                return changed;
            }
            catch (Exception ex)
            {
                CloseConn();
                throw;
            }
        }

        /// <summary>
        /// 返回单个结果
        /// </summary>
        /// <param name="sqlStr">the sql string.</param>
        /// <returns>返回第一行第一列的值，没有返回null</returns>
        public string GetOne(string sqlStr)
        {
            string result = null;
            try
            {
                sqlceCmd.CommandType = CommandType.Text;
                sqlceCmd.CommandText = sqlStr;
                OpenConn();
                // A NULL first column comes back as DBNull, whose ToString is "", so callers can
                // receive either null or an empty string.
                result = sqlceCmd.ExecuteScalar() == null ? null : sqlceCmd.ExecuteScalar().ToString();
                CloseConn();
                return result;
            }
            catch (Exception ex)
            {
                CloseConn();
                throw;
            }
        }

        /// <summary>
        /// The state check makes the call harmless when the connection is already open.
        /// </summary>
        private void OpenConn()
        {
            if (sqlceConn.State != ConnectionState.Open)
            {
                try
                {
                    sqlceConn.Open();
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Skipping an already closed connection lets the catch blocks call this whether or not the
        /// failure happened before opening.
        /// </summary>
        private void CloseConn()
        {
            if (sqlceConn.State != ConnectionState.Closed)
            {
                try
                {
                    sqlceConn.Close();
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }
    }
}
