using System.Data;

namespace Cap.Persistence.Components.NCIIC
{
    /// <summary>
    /// The local cache of NCIIC answers, NCIIC_RESPONSE, keyed by ID card number and name.
    /// </summary>
    public class NCIICLOCALPO : PersistenceObject
    {
        /// <summary>
        /// Fills NCIIC_RESPONSE with the rows of the given complete SELECT.
        /// </summary>
        public void ReadNCIIC(string sql, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "NCIIC_RESPONSE", sql);
        }

        /// <summary>
        /// Stores the added rows only; the rows read from the cache are left as they are.
        /// </summary>
        public void Insert(DataSet ds, IDbConnection connection, IDbTransaction tx)
        {
            Save(ds, "NCIIC_RESPONSE", DataViewRowState.Added);
        }

        public void Update(DataSet ds, IDbConnection connection, IDbTransaction tx)
        {
            Save(ds, "NCIIC_RESPONSE", DataViewRowState.ModifiedCurrent);
        }

        public void Delete(string idCard, string name, IDbConnection connection, IDbTransaction tx)
        {
            Execute("delete from nciic_response where id_card_no = @p0 and name = @p1", idCard, name);
        }
    }
}
