// Stands in for the phone: LINQ to SQL over its database in isolated storage, here a SQLite file
// in a folder beside the running program, with only the members that MEMOX uses. Not the phone's code.
using System.Collections;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace System.Data.Linq.Mapping
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TableAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ColumnAttribute : Attribute
    {
        public bool IsPrimaryKey { get; set; }

        public bool IsDbGenerated { get; set; }

        public string DbType { get; set; }

        public bool CanBeNull { get; set; } = true;
    }
}

namespace System.Data.Linq
{
    interface ITable
    {
        string CreateSql { get; }

        void Submit(SqliteConnection connection);
    }

    public class DataContext : IDisposable
    {
        readonly string file;

        /// <summary>Takes "Data source=isostore:/Name.sdf" and fills the context's Table fields.</summary>
        public DataContext(string connection)
        {
            string source = connection.Split('=', 2)[1].Trim().Replace("isostore:/", "");
            file = Path.Combine(AppContext.BaseDirectory, "IsolatedStorage", source);
            foreach (FieldInfo field in GetType().GetFields().Where(f => f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(Table<>)))
                field.SetValue(this, Activator.CreateInstance(field.FieldType, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { this }, null));
        }

        IEnumerable<ITable> Tables => GetType().GetFields().Select(f => f.GetValue(this)).OfType<ITable>();

        internal SqliteConnection Open()
        {
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString());
            connection.Open();
            return connection;
        }

        /// <summary>Each call opens and closes its own connection, so there is nothing left to release.</summary>
        public void Dispose() { }

        public bool DatabaseExists() => File.Exists(file);

        public void CreateDatabase()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using SqliteConnection connection = Open();
            foreach (ITable table in Tables)
            {
                using SqliteCommand command = connection.CreateCommand();
                command.CommandText = table.CreateSql;
                command.ExecuteNonQuery();
            }
        }

        public void SubmitChanges()
        {
            using SqliteConnection connection = Open();
            foreach (ITable table in Tables)
                table.Submit(connection);
        }
    }

    /// <summary>
    /// Only IEnumerable here, so Where, OrderBy and the like run in memory over every row read,
    /// unlike LINQ to SQL's IQueryable tables, which turn such queries into SQL.
    /// </summary>
    public sealed class Table<TEntity> : IEnumerable<TEntity>, ITable where TEntity : new()
    {
        static readonly PropertyInfo[] Columns = typeof(TEntity).GetProperties().Where(p => p.IsDefined(typeof(ColumnAttribute))).ToArray();
        static readonly string Names = string.Join(", ", Columns.Select(c => c.Name));
        readonly DataContext context;
        readonly List<TEntity> inserts = new();

        internal Table(DataContext context) { this.context = context; }

        public void InsertOnSubmit(TEntity entity) => inserts.Add(entity);

        string ITable.CreateSql => $"CREATE TABLE {typeof(TEntity).Name} ({string.Join(", ", Columns.Select(Definition))})";

        static string Definition(PropertyInfo column)
        {
            var mapping = column.GetCustomAttribute<ColumnAttribute>();
            // IsDbGenerated and CanBeNull are not read here, so no column is made NOT NULL or
            // filled by the database, unlike LINQ to SQL's CreateDatabase.
            string type = mapping.DbType ?? (column.PropertyType == typeof(int) ? "INT" : "NVARCHAR(4000)");
            return $"{column.Name} {type}{(mapping.IsPrimaryKey ? " PRIMARY KEY" : "")}";
        }

        void ITable.Submit(SqliteConnection connection)
        {
            foreach (TEntity entity in inserts)
            {
                using SqliteCommand command = connection.CreateCommand();
                // Each row is inserted by its own command with every mapped column, IsDbGenerated
                // ones included, and with no transaction, unlike LINQ to SQL, which leaves
                // generated columns to the database and submits all changes in one transaction.
                command.CommandText = $"INSERT INTO {typeof(TEntity).Name} ({Names}) VALUES ({string.Join(", ", Columns.Select(c => "@" + c.Name))})";
                foreach (PropertyInfo column in Columns)
                    command.Parameters.AddWithValue("@" + column.Name, column.GetValue(entity) ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
            inserts.Clear();
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            var rows = new List<TEntity>();
            using SqliteConnection connection = context.Open();
            using SqliteCommand command = connection.CreateCommand();
            command.CommandText = $"SELECT {Names} FROM {typeof(TEntity).Name}";
            using SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                var row = new TEntity();
                for (int i = 0; i < Columns.Length; i++)
                    Columns[i].SetValue(row, reader.IsDBNull(i) ? null : Convert.ChangeType(reader.GetValue(i), Columns[i].PropertyType));
                rows.Add(row);
            }
            return rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
