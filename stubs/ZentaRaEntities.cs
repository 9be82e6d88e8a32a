// Stand-in for the product's data model. Each set reads its table's rows from MariaDB when it is
// enumerated; the callers' LINQ queries then filter, join and project them in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using MySqlConnector;

namespace SolreraIS.ZentaRa.Product.Core.DataComponent
{
    public class ZentaRaEntities : IDisposable
    {
        private readonly MySqlConnection _connection = SolreraIS.Core.DataAccess.Connection.Create();

        public IEnumerable<hr_md_violation_subcategory> hr_md_violation_subcategory { get { return new Table<hr_md_violation_subcategory>(_connection); } }
        public IEnumerable<hr_md_orm_object> hr_md_orm_object { get { return new Table<hr_md_orm_object>(_connection); } }
        public IEnumerable<hr_md_orm_o_o> hr_md_orm_o_o { get { return new Table<hr_md_orm_o_o>(_connection); } }

        public void Dispose()
        {
            _connection.Dispose();
        }
    }

    internal class Table<T> : IEnumerable<T> where T : new()
    {
        private readonly MySqlConnection _connection;

        public Table(MySqlConnection connection)
        {
            _connection = connection;
        }

        public IEnumerator<T> GetEnumerator()
        {
            var rows = new List<T>();
            foreach (var values in SolreraIS.Core.DataAccess.Connection.Read(_connection, "SELECT * FROM " + typeof(T).Name))
            {
                var row = new T();
                foreach (var column in values)
                {
                    var property = typeof(T).GetProperty(column.Key);
                    if (property != null)
                        property.SetValue(row, column.Value);
                }
                rows.Add(row);
            }
            return rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class hr_md_violation_subcategory
    {
        public string landscape { get; set; }
        public string code_viol_category { get; set; }
        public string code_viol_subcategory { get; set; }
        public string description_violet_category { get; set; }
    }

    public class hr_md_orm_object
    {
        public string landscape { get; set; }
        public string @class { get; set; }
        public string @object { get; set; }
        public string description { get; set; }
        public string abbreviation { get; set; }
        public string start_date { get; set; }
        public string end_date { get; set; }
    }

    public class hr_md_orm_o_o
    {
        public string landscape { get; set; }
        public string @object { get; set; }
        public string org_level { get; set; }
        public string start_date { get; set; }
        public string end_date { get; set; }
    }
}
