// Stand-in for the Ixlelin framework's Dot.StreamObject namespace (the maker's data layer), over SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    public class EntityObject
    {
        public bool Verified { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string Name { get; set; }
    }

    public class LogisticException : Exception
    {
        public LogisticException(string name, string logistic, string refx) : base(name + ": " + logistic + " " + refx)
        {
            Name = name; Logistic = logistic; Refx = refx;
        }
        public string Name { get; private set; }
        public string Logistic { get; private set; }
        public string Refx { get; private set; }
    }

    public static class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG;

        public static void Debug(string file, string text)
        {
            if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine(file + ": " + text);
        }

        public static void Error(string file, object error)
        {
            Console.Error.WriteLine(file + ": " + error);
        }
    }

    public static class Util
    {
        public static bool IsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }
        public static bool IsNullOrEmpty(decimal value) { return value == 0; }
        public static bool IsNullOrEmpty(DateTime value) { return value == DateTime.MinValue; }

        internal static bool IsPlainName(string field)
        {
            return !string.IsNullOrEmpty(field) && Regex.IsMatch(field, "^[A-Za-z0-9_.]+$");
        }
    }

    public class StreamContext
    {
        private readonly string _path;
        private SqliteConnection _connection;
        private SqliteTransaction _transaction;

        public StreamContext(string dbName)
        {
            _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dbName);
            if (!File.Exists(_path)) Create();
        }

        public bool Writeable { get; set; }

        private void Create()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db");
            using (var connection = Open())
            {
                foreach (string script in Directory.GetFiles(dir, "*.sql").OrderBy(f => Path.GetFileName(f), StringComparer.OrdinalIgnoreCase))
                {
                    using (var command = new SqliteCommand(File.ReadAllText(script), connection)) command.ExecuteNonQuery();
                }
            }
        }

        private SqliteConnection Open()
        {
            var connection = new SqliteConnection("Data Source=" + _path);
            connection.Open();
            return connection;
        }

        public void Commit()
        {
            if (_transaction != null) _transaction.Commit();
            _transaction = null;
        }

        public void RollBack()
        {
            if (_transaction != null) _transaction.Rollback();
            _transaction = null;
        }

        public void Close()
        {
            RollBack();
            if (_connection != null) _connection.Close();
            _connection = null;
        }

        // Runs one statement; a writeable context keeps one connection and a transaction open until Commit or Close.
        internal T Run<T>(string sql, IList<object> args, Func<SqliteCommand, T> body)
        {
            SqliteConnection connection = _connection;
            if (!Writeable) connection = Open();
            else if (connection == null) connection = _connection = Open();
            if (Writeable && _transaction == null) _transaction = connection.BeginTransaction();
            try
            {
                using (var command = new SqliteCommand(sql, connection, _transaction))
                {
                    for (int i = 0; i < args.Count; i++) command.Parameters.AddWithValue("@p" + i, ToDb(args[i]));
                    return body(command);
                }
            }
            finally
            {
                if (!Writeable) connection.Close();
            }
        }

        internal int Execute(string sql, params object[] args)
        {
            return Run(sql, args, c => c.ExecuteNonQuery());
        }

        internal List<Dictionary<string, object>> Select(string sql, params object[] args)
        {
            return Run(sql, args, ReadAll);
        }

        private static object ToDb(object value)
        {
            if (value is DateTime && (DateTime)value == DateTime.MinValue) return null;
            if (value is DateTime) return ((DateTime)value).ToString(((DateTime)value).TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (value is decimal) return ((decimal)value).ToString(CultureInfo.InvariantCulture);
            return value;
        }

        internal List<string> Keys(string table)
        {
            return Select("PRAGMA table_info(" + table + ")").Where(r => Convert.ToInt32(r["pk"]) > 0).Select(r => (string)r["name"]).ToList();
        }

        private List<System.Reflection.PropertyInfo> Columns(Type type)
        {
            var names = new HashSet<string>(Select("PRAGMA table_info(" + Table(type) + ")").Select(r => (string)r["name"]), StringComparer.OrdinalIgnoreCase);
            return type.GetProperties().Where(p => names.Contains(p.Name)).ToList();
        }

        private static string Table(Type type)
        {
            return type.Name.EndsWith("Entity") ? type.Name.Substring(0, type.Name.Length - 6) : type.Name;
        }

        private void Load(EntityObject entity, Dictionary<string, object> row)
        {
            foreach (var property in Columns(entity.GetType()))
            {
                object value = row[property.Name];
                if (value == DBNull.Value || value == null) value = property.PropertyType == typeof(string) ? "" : null;
                else if (property.PropertyType == typeof(DateTime)) value = DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                else value = Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture);
                if (value != null) property.SetValue(entity, value);
            }
            entity.Verified = true;
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve criteria)
        {
            var args = new List<object>();
            string sql = "SELECT * FROM " + Table(criteria.EntityType) + criteria.ToSql(args);
            var result = new List<EntityObject>();
            foreach (var row in Run(sql, args, ReadAll))
            {
                var entity = (EntityObject)Activator.CreateInstance(criteria.EntityType);
                Load(entity, row);
                result.Add(entity);
            }
            return result;
        }

        private static List<Dictionary<string, object>> ReadAll(SqliteCommand command)
        {
            var rows = new List<Dictionary<string, object>>();
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < reader.FieldCount; i++) row[reader.GetName(i)] = reader.GetValue(i);
                    rows.Add(row);
                }
            }
            return rows;
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject
        {
            return RetrieveEntitys(criteria).Cast<T>().ToList();
        }

        public EntityObject RetrieveEntity(CriteriaRetrieve criteria)
        {
            criteria.Top = 1;
            return RetrieveEntitys(criteria).FirstOrDefault();
        }

        public void RetrieveEntity(EntityObject entity)
        {
            var args = new List<object>();
            var row = Select("SELECT * FROM " + Table(entity.GetType()) + KeyWhere(entity, args), args.ToArray()).FirstOrDefault();
            if (row == null) entity.Verified = false;
            else Load(entity, row);
        }

        private string KeyWhere(EntityObject entity, List<object> args)
        {
            var type = entity.GetType();
            return " WHERE " + string.Join(" AND ", Keys(Table(type)).Select(k =>
            {
                args.Add(type.GetProperty(k).GetValue(entity));
                return k + " = @p" + (args.Count - 1);
            }));
        }

        public void SaveChanges(EntityObject entity)
        {
            var type = entity.GetType();
            var columns = Columns(type);
            var args = columns.Select(p => p.GetValue(entity)).ToList();
            string sql;
            if (entity.Verified)
            {
                sql = "UPDATE " + Table(type) + " SET " + string.Join(", ", columns.Select((p, i) => p.Name + " = @p" + i)) + KeyWhere(entity, args);
            }
            else
            {
                sql = "INSERT INTO " + Table(type) + " (" + string.Join(", ", columns.Select(p => p.Name)) + ") VALUES ("
                    + string.Join(", ", columns.Select((p, i) => "@p" + i)) + ")";
            }
            Execute(sql, args.ToArray());
            entity.Verified = true;
        }

        public void DeleteEntity(EntityObject entity)
        {
            var args = new List<object>();
            Execute("DELETE FROM " + Table(entity.GetType()) + KeyWhere(entity, args), args.ToArray());
        }
    }

    public class CriteriaRetrieve
    {
        private readonly Condition _root = new Condition();
        private readonly List<string> _orders = new List<string>();

        public CriteriaRetrieve(Type entityType) { EntityType = entityType; }

        public Type EntityType { get; private set; }
        public int Top { get; set; }

        public Condition NewCondition() { return _root; }

        public void OrderBy(string column, bool ascending)
        {
            if (Util.IsPlainName(column)) _orders.Add(column + (ascending ? " ASC" : " DESC"));
        }

        internal string ToSql(List<object> args)
        {
            string where = _root.ToSql(args);
            return (where == "" ? "" : " WHERE " + where)
                + (_orders.Count == 0 ? "" : " ORDER BY " + string.Join(", ", _orders))
                + (Top > 0 ? " LIMIT " + Top : "");
        }
    }

    public class Condition
    {
        private readonly List<KeyValuePair<string, object>> _terms = new List<KeyValuePair<string, object>>();
        private readonly List<Condition> _groups = new List<Condition>();

        private void Add(string field, string op, object value)
        {
            if (Util.IsPlainName(field)) _terms.Add(new KeyValuePair<string, object>(field + op, value));
        }

        public void Equals(string field, string value) { Add(field, " = ", value); }
        public void GreaterThan(string field, string value) { Add(field, " > ", value); }
        public void LessThan(string field, string value) { Add(field, " < ", value); }

        public void Expression(string field, string data)
        {
            if (!string.IsNullOrEmpty(data)) Add(field, " LIKE ", "%" + data + "%");
        }

        public Condition NewCondition()
        {
            var group = new Condition();
            _groups.Add(group);
            return group;
        }

        internal string ToSql(List<object> args)
        {
            var parts = _terms.Select(t =>
            {
                args.Add(t.Value);
                return t.Key + "@p" + (args.Count - 1);
            }).ToList();
            var groups = _groups.Select(g => g.ToSql(args)).Where(s => s != "").ToList();
            if (groups.Count > 0) parts.Add("(" + string.Join(" OR ", groups.Select(g => "(" + g + ")")) + ")");
            return string.Join(" AND ", parts);
        }
    }

    public class QueryRows
    {
        private readonly StreamContext _trans;
        private List<Dictionary<string, object>> _rows = new List<Dictionary<string, object>>();
        private int _index;

        public QueryRows(StreamContext trans) { _trans = trans; }

        public string CommandText { get; set; }
        public int Top { get; set; }

        public void Open()
        {
            _rows = _trans.Select(CommandText);
            if (Top > 0 && _rows.Count > Top) _rows = _rows.Take(Top).ToList();
            _index = 0;
        }

        public bool EOF { get { return _index >= _rows.Count; } }
        public void MoveNext() { _index++; }
        public void Close() { _rows.Clear(); }

        public object this[int index]
        {
            get { object value = _rows[_index].Values.ElementAt(index); return value == DBNull.Value ? null : value; }
        }

        public string getValue(string name)
        {
            object value = _rows[_index][name];
            return value == DBNull.Value ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public decimal getDecimal(string name)
        {
            object value = _rows[_index][name];
            return value == DBNull.Value ? 0 : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }
    }

    public class Wxf : DataTable
    {
        private DataRow _current;

        public void XDeclareStart() { Reset(); }
        public void XDeclare(AttributeMapping field) { Columns.Add(field.Name, typeof(object)); }
        public void XDeclareFinal() { Columns.Add("PK_DATA", typeof(string)); }
        public void AddNew() { _current = NewRow(); }

        public object this[string name] { set { _current[name] = value ?? DBNull.Value; } }
        public string PK_DATA { set { _current["PK_DATA"] = value; } }

        public void Update() { Rows.Add(_current); }
    }
}
