using System.Data;
using Npgsql;

namespace Cap.Persistence.Components.PBOC
{
    /// <summary>
    /// Stores the sections of a parsed PBOC response.
    /// </summary>
    public class ResponseSchemaPO
    {
        /// <summary>
        /// Calls the database function procName once for each row, each column passed as the
        /// argument of the same name.
        /// </summary>
        public void Insert(DataTable dt, string procName)
        {
            string[] arguments = new string[dt.Columns.Count];
            for (int i = 0; i < arguments.Length; i++)
            {
                arguments[i] = dt.Columns[i].ColumnName + " => @p" + i;
            }
            using (NpgsqlConnection connection = PersistenceObject.Open())
            {
                foreach (DataRow row in dt.Rows)
                {
                    using (NpgsqlCommand command = PersistenceObject.Command(connection, "select " + procName + "(" + string.Join(", ", arguments) + ")", row.ItemArray))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
