// 替身（stand-in）：System.Data.OracleClient 的替代品，只含 DbHelperOracle 和 SqlUtil 调用的成员，签名同真品。
// 此处没有 Oracle：语句交给 Npgsql 在 PostgreSQL 上执行。
// Oracle 连接串（Data Source=//主机:端口/库;User Id=;Password=）换成 PostgreSQL 的，
// 并改写程序发出的两种 Oracle 专用写法：NAME.nextval 和 from dual。
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.OracleClient
{
    public sealed class OracleConnection : IDisposable
    {
        internal readonly NpgsqlConnection Connection;

        public OracleConnection(string connectionString)
        {
            DbConnectionStringBuilder oracle = new DbConnectionStringBuilder { ConnectionString = connectionString };
            // This stub connects to PostgreSQL, unlike the Oracle class, reading the host, the
            // optional port (1521 when absent) and the database from Data Source.
            Match ds = Regex.Match(oracle["Data Source"].ToString(), @"^/*([^:/]+)(?::(\d+))?/(.+)$");
            NpgsqlConnectionStringBuilder pg = new NpgsqlConnectionStringBuilder
            {
                Host = ds.Groups[1].Value,
                Port = ds.Groups[2].Success ? int.Parse(ds.Groups[2].Value) : 1521,
                Database = ds.Groups[3].Value,
                Username = oracle["User Id"].ToString(),
                Password = oracle["Password"].ToString()
            };
            Connection = new NpgsqlConnection(pg.ConnectionString);
        }

        public void Open() { Connection.Open(); }

        public void Dispose() { Connection.Dispose(); }

        /// <summary>改写 Oracle 专用写法</summary>
        internal static string ToPostgres(string sql)
        {
            // Unlike System.Data.OracleClient, which sends command text unchanged, this stub
            // rewrites it: "select SEQ_A.nextval from dual" becomes "select nextval('SEQ_A') ".
            sql = Regex.Replace(sql, @"\b(\w+)\.nextval\b", "nextval('$1')", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\s+from\s+dual\b", " ", RegexOptions.IgnoreCase);
        }
    }

    public sealed class OracleParameter : NpgsqlParameter
    {
        /// <summary>Oracle 的 :名称 去掉冒号；字符串按 unknown 类型送出，由 PostgreSQL 像 Oracle 一样隐式转换</summary>
        public OracleParameter(string name, object value) : base(name.TrimStart(':'), value)
        {
            if (value is string) NpgsqlDbType = NpgsqlDbType.Unknown;
        }
    }

    public sealed class OracleParameterCollection
    {
        internal readonly List<OracleParameter> Items = new List<OracleParameter>();

        public OracleParameter Add(OracleParameter value)
        {
            Items.Add(value);
            return value;
        }
    }

    public sealed class OracleCommand : IDisposable
    {
        private readonly NpgsqlCommand command;

        public OracleCommand(string commandText, OracleConnection connection)
        {
            command = new NpgsqlCommand(OracleConnection.ToPostgres(commandText), connection.Connection);
        }

        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        public int ExecuteNonQuery()
        {
            command.Parameters.AddRange(Parameters.Items.ToArray());
            return command.ExecuteNonQuery();
        }

        public void Dispose() { command.Dispose(); }
    }

    public sealed class OracleDataAdapter : IDisposable
    {
        private readonly NpgsqlDataAdapter adapter;

        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection)
        {
            adapter = new NpgsqlDataAdapter(OracleConnection.ToPostgres(selectCommandText), selectConnection.Connection);
        }

        public int Fill(DataSet dataSet, string srcTable) { return adapter.Fill(dataSet, srcTable); }

        public void Dispose() { adapter.Dispose(); }
    }
}
