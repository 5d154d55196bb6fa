/*
 * Lists a dealer's showroom IDs and names, sorted by name.
 */
using System.Data;

namespace Cap.Persistence.Components.Lookup
{
    /// <summary>
    /// The showrooms of a dealer (SHOWROOM).
    /// </summary>
    public class DDLShowroomPO : PersistenceObject
    {
        public override void Read(string dealerId, DataSet ds)
        {
            // Text cast to int in SQL: a non-numeric dealer ID fails the query.
            Fill(ds, "ShowroomLookUp", "select showroom_id, showroom_nme from showroom where business_partner_id = @p0::int order by showroom_nme", dealerId);
        }
    }
}
