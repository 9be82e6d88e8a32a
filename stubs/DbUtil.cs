// Stand-in for the product's data access library: runs SQL on MariaDB, which stands in for the
// product's SQL Server, through the connection string named "ZentaRa".
using System.Collections.Generic;
using System.Configuration;
using MySqlConnector;

namespace SolreraIS.Core.DataAccess
{
    public class DBParameter
    {
    }

    public class DbUtil
    {
        public static readonly DbUtil Instance = new DbUtil();
        public readonly Database database = new Database();
    }

    public class Database
    {
        /// <summary>
        /// Runs the SQL followed by the where clause and returns one dictionary per row, keyed by
        /// the column aliases. Its one caller passes no parameters, so none are bound.
        /// </summary>
        public List<Dictionary<string, object>> ExecuteToDictionary(DBParameter[] paramSQLType, ref DBParameter[] paramValue, string sql, ref string whereClause)
        {
            using (var connection = Connection.Create())
            {
                return Connection.Read(connection, sql + whereClause);
            }
        }
    }

    internal static class Connection
    {
        public static MySqlConnection Create()
        {
            return new MySqlConnection(ConfigurationManager.ConnectionStrings["ZentaRa"].ConnectionString);
        }

        /// <summary>
        /// Opens the connection if it is closed and reads every row. MSSQL mode lets MariaDB read
        /// the product's [bracketed] identifiers.
        /// </summary>
        public static List<Dictionary<string, object>> Read(MySqlConnection connection, string sql)
        {
            if (connection.State != System.Data.ConnectionState.Open)
            {
                connection.Open();
                new MySqlCommand("SET SESSION sql_mode='MSSQL'", connection).ExecuteNonQuery();
            }
            var rows = new List<Dictionary<string, object>>();
            using (var reader = new MySqlCommand(sql, connection).ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new Dictionary<string, object>();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    rows.Add(row);
                }
            }
            return rows;
        }
    }
}
