using System;
using System.IO;
using System.Linq;
using Npgsql;
using Xunit;

namespace Cap.Tests
{
    /// <summary>
    /// Rebuilds schema public from 002_CapBusinessComponents/db/*.sql, in name order, once
    /// before the database tests run.
    /// </summary>
    public class DatabaseFixture
    {
        public DatabaseFixture()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "002_CapBusinessComponents", "db")))
            {
                dir = dir.Parent;
            }
            string sql = "drop schema if exists public cascade; create schema public;";
            foreach (string file in Directory.GetFiles(Path.Combine(dir.FullName, "002_CapBusinessComponents", "db"), "*.sql").OrderBy(f => f, StringComparer.Ordinal))
            {
                sql += File.ReadAllText(file) + ";\n";
            }
            Execute(sql);
        }

        /// <summary>
        /// Runs test data SQL against the "Cap" database; values bind to @p0, @p1, ...
        /// </summary>
        public static void Execute(string sql, params object[] values)
        {
            Run(sql, values, command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// The first column of the first row of a query.
        /// </summary>
        public static object Scalar(string sql, params object[] values)
        {
            return Run(sql, values, command => command.ExecuteScalar());
        }

        private static object Run(string sql, object[] values, Func<NpgsqlCommand, object> run)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["Cap"].ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
                }
                connection.Open();
                return run(command);
            }
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
