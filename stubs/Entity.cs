// Stand-in for EntityFramework 6, whose store providers don't load here: each DbSet of a context
// is the SQLite table of its name, through Mono.Data.Sqlite.
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.Entity
{
    public class DbModelBuilder
    {
    }

    public abstract class DbSet
    {
        internal string table, connection;
        internal List<object> added = new List<object>(), removed = new List<object>();
    }

    /// <summary>
    /// Enumerating reads the whole table afresh each time and tracks nothing, so edits to a read
    /// entity are never saved, unlike EF6, which detects and writes them.
    /// </summary>
    public class DbSet<T> : DbSet, IEnumerable<T> where T : new()
    {
        public void Add(T entity)
        {
            added.Add(entity);
        }

        public void Remove(T entity)
        {
            removed.Add(entity);
        }

        public IEnumerator<T> GetEnumerator()
        {
            var rows = new List<T>();
            using (var db = new SqliteConnection(connection))
            {
                db.Open();
                var reader = new SqliteCommand("SELECT * FROM " + table, db).ExecuteReader();
                while (reader.Read())
                {
                    var row = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        var property = typeof(T).GetProperty(reader.GetName(i));
                        if (!reader.IsDBNull(i))
                            property.SetValue(row, Convert.ChangeType(reader.GetValue(i), property.PropertyType));
                    }
                    rows.Add(row);
                }
            }
            return(rows.GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return(GetEnumerator());
        }
    }

    public class DbContext : IDisposable
    {
        string connection;
        List<DbSet> sets = new List<DbSet>();

        public DbContext(string nameOrConnectionString)
        {
            connection = nameOrConnectionString.StartsWith("name=") ? ConfigurationManager.ConnectionStrings[nameOrConnectionString.Substring(5)].ConnectionString : nameOrConnectionString;
            foreach (var property in GetType().GetProperties().Where(p => typeof(DbSet).IsAssignableFrom(p.PropertyType)))
            {
                var set = (DbSet)Activator.CreateInstance(property.PropertyType);
                // The table is named after the DbSet property, whereas EF6 by default names it
                // after the pluralized entity type.
                set.table = property.Name;
                set.connection = connection;
                property.SetValue(this, set);
                sets.Add(set);
            }
        }

        /// <summary>
        /// Never called in this stub, unlike EF6, which calls it while building the model.
        /// </summary>
        protected virtual void OnModelCreating(DbModelBuilder modelBuilder)
        {
        }

        /// <summary>
        /// Unlike EF6, this returns no count, uses no transaction, runs no validation and does not
        /// read generated Ids back into inserted entities.
        /// </summary>
        public void SaveChanges()
        {
            using (var db = new SqliteConnection(connection))
            {
                db.Open();
                foreach (var set in sets)
                {
                    foreach (var entity in set.added)
                    {
                        var properties = entity.GetType().GetProperties().Where(p => p.Name != "Id").ToList();
                        var command = new SqliteCommand("INSERT INTO " + set.table + " (" + string.Join(", ", properties.Select(p => p.Name)) + ") VALUES (" + string.Join(", ", properties.Select(p => "@" + p.Name)) + ")", db);
                        foreach (var p in properties)
                            command.Parameters.AddWithValue("@" + p.Name, p.GetValue(entity) ?? DBNull.Value);
                        command.ExecuteNonQuery();
                    }
                    foreach (var entity in set.removed)
                    {
                        var command = new SqliteCommand("DELETE FROM " + set.table + " WHERE Id = @Id", db);
                        command.Parameters.AddWithValue("@Id", entity.GetType().GetProperty("Id").GetValue(entity));
                        command.ExecuteNonQuery();
                    }
                    set.added.Clear();
                    set.removed.Clear();
                }
            }
        }

        public void Dispose()
        {
        }
    }
}

namespace System.Data.Entity.Infrastructure
{
    public class UnintentionalCodeFirstException : InvalidOperationException
    {
    }
}

namespace System.Data.Entity.Validation
{
    public class DbEntityValidationException : DataException
    {
    }
}
