/*
 * Runs SQL text against the database named by the ConnectionString app setting, either filling a
 * DataSet from a query or executing a parameterized statement and returning its affected row
 * count. Each call creates its own connection and disposes it before returning, so calls share no
 * connection state.
 */
using System.Configuration;
using System.Data;
using System.Data.OracleClient;

namespace BookingPlatformService
{
    /// <summary>
    /// Oracle数据库访问类
    /// </summary>
    public static class DbHelperOracle
    {
        /// <summary>
        /// 数据库连接字符串（App.config 的 ConnectionString）
        /// </summary>
        public static string connectionString = ConfigurationManager.AppSettings["ConnectionString"];

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        /// <param name="SQLString">查询语句</param>
        /// <returns>DataSet</returns>
        public static DataSet Query(string SQLString)
        {
            using (OracleConnection connection = new OracleConnection(connectionString))
            using (OracleDataAdapter command = new OracleDataAdapter(SQLString, connection))
            {
                DataSet ds = new DataSet();
                // Fill opens a closed connection itself and closes it afterward, which is why no
                // Open call comes first here; the result lands in a table named "ds".
                command.Fill(ds, "ds");
                return ds;
            }
        }

        /// <summary>
        /// 执行带参数的SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        /// <param name="cmdParms">参数</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteNoneQuery(string SQLString, params OracleParameter[] cmdParms)
        {
            using (OracleConnection connection = new OracleConnection(connectionString))
            using (OracleCommand cmd = new OracleCommand(SQLString, connection))
            {
                foreach (OracleParameter parm in cmdParms)
                {
                    cmd.Parameters.Add(parm);
                }
                connection.Open();
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
