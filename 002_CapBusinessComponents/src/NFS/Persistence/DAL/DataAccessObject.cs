using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using CAP.Business.Contracts;
using Cap.Persistence.Components;
using Npgsql;
using SolvaBex.Core.Entities.Collection;

namespace NFS.Persistence.DAL
{
    /// <summary>
    /// Base of the Hashtable data layer: a contract class T is read from the table or view of the
    /// same name, one "column = value" condition for each Hashtable entry, and each column is
    /// copied to the public property of the same name, whatever its case. A property whose name
    /// C# does not allow (a member named after its class) names its column in [XmlElement].
    /// </summary>
    public abstract class DataAccessObject : IDisposable
    {
        /// <summary>
        /// The callers pass no user (null); the data layer does not read it.
        /// </summary>
        protected DataAccessObject(UserInfo user)
        {
        }

        protected TCollection Read<T, TCollection>(Hashtable filter)
            where T : new()
            where TCollection : GenericCollection<T>, new()
        {
            TCollection result = new TCollection();
            result.m_current = (List<T>)ReadList(typeof(T), filter);
            return result;
        }

        /// <summary>
        /// A contract entity whose List&lt;&gt; properties hold the rows of the tables of their
        /// element types that match the filter; the collection holds it only when its main list
        /// has rows.
        /// </summary>
        protected static TCollection ReadEntity<T, TCollection>(Hashtable filter, Func<T, IList> mainList)
            where T : new()
            where TCollection : GenericCollection<T>, new()
        {
            T entity = new T();
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                property.SetValue(entity, ReadList(property.PropertyType.GetGenericArguments()[0], filter), null);
            }
            TCollection result = new TCollection();
            if (mainList(entity).Count > 0)
            {
                result.m_current.Add(entity);
            }
            return result;
        }

        /// <summary>
        /// Writes each List&lt;&gt; property of a contract entity to the table of its element type.
        /// </summary>
        protected static void WriteEntity(object entity, bool update)
        {
            foreach (PropertyInfo property in entity.GetType().GetProperties())
            {
                if (property.PropertyType.IsGenericType)
                {
                    Write((IList)property.GetValue(entity, null), update);
                }
            }
        }

        /// <summary>
        /// Inserts each item as a row of the table of its type, with the properties that are
        /// columns of that table; on update an item replaces the row of the same primary key.
        /// A null list writes nothing.
        /// </summary>
        protected static void Write(IList items, bool update)
        {
            if (items == null)
            {
                return;
            }
            string table = items.GetType().GetGenericArguments()[0].Name;
            using (NpgsqlConnection connection = PersistenceObject.Open())
            {
                List<string> columns = new List<string>();
                using (NpgsqlDataReader reader = PersistenceObject.Command(connection, "select * from " + table + " limit 0", new object[0]).ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        columns.Add(reader.GetName(i));
                    }
                }
                PropertyInfo[] properties = items.GetType().GetGenericArguments()[0].GetProperties().Where(p => columns.Contains(Column(p).ToLower())).ToArray();
                string sql = "insert into " + table + " (" + string.Join(", ", properties.Select(Column)) + ") values ("
                    + string.Join(", ", properties.Select((p, i) => "@p" + i)) + ")";
                if (update)
                {
                    sql += " on conflict on constraint " + table + "_pkey do update set " + string.Join(", ", properties.Select(p => Column(p) + " = excluded." + Column(p)));
                }
                foreach (object item in items)
                {
                    using (NpgsqlCommand command = PersistenceObject.Command(connection, sql, properties.Select(p => p.GetValue(item, null)).ToArray()))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// The rows of the table or view named for the type that match the filter, as a List of it.
        /// </summary>
        private static IList ReadList(Type type, Hashtable filter)
        {
            string sql = "select * from " + type.Name;
            List<object> values = new List<object>();
            foreach (DictionaryEntry entry in filter)
            {
                sql += (values.Count == 0 ? " where " : " and ") + entry.Key + " = @p" + values.Count;
                values.Add(entry.Value);
            }
            DataTable table = PersistenceObject.Fill(new DataTable(), sql, values.ToArray());
            IList result = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
            foreach (DataRow row in table.Rows)
            {
                object item = Activator.CreateInstance(type);
                foreach (PropertyInfo property in type.GetProperties())
                {
                    string column = Column(property);
                    if (table.Columns.Contains(column) && row[column] != DBNull.Value)
                    {
                        Type propertyType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        property.SetValue(item, Convert.ChangeType(row[column], propertyType), null);
                    }
                }
                result.Add(item);
            }
            return result;
        }

        private static string Column(PropertyInfo property)
        {
            XmlElementAttribute element = (XmlElementAttribute)Attribute.GetCustomAttribute(property, typeof(XmlElementAttribute));
            return element == null ? property.Name : element.ElementName;
        }

        public void Dispose()
        {
        }
    }
}
