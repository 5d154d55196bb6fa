using System;
using System.Data;

namespace Cap.Infrastructure.Entities
{
    /// <summary>
    /// An entity is a DataSet that the persistence objects fill and save.
    /// </summary>
    [Serializable]
    public class BusinessEntity
    {
        protected DataSet ds = new DataSet();

        public DataSet DataSource
        {
            get { return ds; }
        }
    }
}
