using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace Cap.Persistence.Components
{
    /// <summary>
    /// Base of every persistence object. The database is the "Cap" connection string of the
    /// calling program's config file; each call opens a pooled connection of its own. The
    /// IDbTransaction that some PO methods take is optional: callers pass null, and the PO then
    /// works on its own connection.
    /// </summary>
    public abstract class PersistenceObject : IDisposable
    {
        #region CRUD

        public virtual void Read(string key, DataSet ds) { throw new NotSupportedException(GetType().Name + ".Read"); }

        public virtual void ReadAll(DataSet ds) { throw new NotSupportedException(GetType().Name + ".ReadAll"); }

        public virtual void Insert(DataSet ds) { throw new NotSupportedException(GetType().Name + ".Insert"); }

        public virtual void Update(DataSet ds) { throw new NotSupportedException(GetType().Name + ".Update"); }

        public virtual void Delete(DataSet ds) { throw new NotSupportedException(GetType().Name + ".Delete"); }

        #endregion

        #region SQL HELPERS

        /// <summary>
        /// Opens a new connection to the "Cap" database.
        /// </summary>
        protected internal static NpgsqlConnection Open()
        {
            NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Cap"].ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// A command whose values bind to the parameters @p0, @p1, ... in order; null is DBNull.
        /// </summary>
        protected internal static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] values)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        /// <summary>
        /// Fills the named table of the DataSet with the rows of the query.
        /// </summary>
        protected static void Fill(DataSet ds, string table, string sql, params object[] values)
        {
            using (NpgsqlConnection connection = Open())
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(Command(connection, sql, values)))
            {
                adapter.Fill(ds, table);
            }
        }

        /// <summary>
        /// Fills the given table with the rows of the query and returns it.
        /// </summary>
        protected internal static DataTable Fill(DataTable dt, string sql, params object[] values)
        {
            using (NpgsqlConnection connection = Open())
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(Command(connection, sql, values)))
            {
                adapter.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Runs a statement and returns the number of rows it touched.
        /// </summary>
        protected internal static int Execute(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = Open())
            using (NpgsqlCommand command = Command(connection, sql, values))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first column of the first row, or null when there is none.
        /// </summary>
        protected static object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = Open())
            using (NpgsqlCommand command = Command(connection, sql, values))
            {
                object value = command.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>
        /// Writes the added, changed and deleted rows among the given ones to the table, which
        /// must have a primary key.
        /// </summary>
        protected static void Save(string table, DataRow[] rows)
        {
            if (rows.Length == 0)
            {
                return;
            }
            using (NpgsqlConnection connection = Open())
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter("select * from " + table, connection))
            using (NpgsqlCommandBuilder builder = new NpgsqlCommandBuilder(adapter))
            {
                adapter.Update(rows);
            }
        }

        /// <summary>
        /// Writes the rows of the DataSet's table in the given states to the database table of
        /// the same name.
        /// </summary>
        protected static void Save(DataSet ds, string table, DataViewRowState states)
        {
            if (ds.Tables.Contains(table))
            {
                Save(table, ds.Tables[table].Select("", "", states));
            }
        }

        #endregion

        #region DISPOSE

        /// <summary>
        /// Nothing is held between calls, so there is nothing to release.
        /// </summary>
        public virtual void Dispose()
        {
        }

        #endregion
    }
}
