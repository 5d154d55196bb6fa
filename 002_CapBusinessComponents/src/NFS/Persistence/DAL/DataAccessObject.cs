using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using CAP.Business.Contracts;
using Cap.Persistence.Components;
using Npgsql;
using SolvaBex.Core.Entities.Collection;

namespace NFS.Persistence.DAL
{
    /// <summary>
    /// Base of the Hashtable data layer: a contract class T is read from the table or view of the
    /// same name, one "column = value" condition for each Hashtable entry, and each column is
    /// copied to the public property of the same name, whatever its case.
    /// </summary>
    public abstract class DataAccessObject : IDisposable
    {
        protected readonly UserInfo User;

        protected DataAccessObject(UserInfo user)
        {
            User = user;
        }

        protected TCollection Read<T, TCollection>(Hashtable filter)
            where T : new()
            where TCollection : GenericCollection<T>, new()
        {
            string sql = "select * from " + typeof(T).Name;
            List<object> values = new List<object>();
            foreach (DictionaryEntry entry in filter)
            {
                sql += (values.Count == 0 ? " where " : " and ") + entry.Key + " = @p" + values.Count;
                values.Add(entry.Value);
            }
            DataTable table = new DataTable();
            using (NpgsqlConnection connection = PersistenceObject.Open())
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(PersistenceObject.Command(connection, sql, values.ToArray())))
            {
                adapter.Fill(table);
            }
            TCollection result = new TCollection();
            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                foreach (PropertyInfo property in typeof(T).GetProperties())
                {
                    if (table.Columns.Contains(property.Name) && row[property.Name] != DBNull.Value)
                    {
                        Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        property.SetValue(item, Convert.ChangeType(row[property.Name], type), null);
                    }
                }
                result.m_current.Add(item);
            }
            return result;
        }

        public void Dispose()
        {
        }
    }
}
