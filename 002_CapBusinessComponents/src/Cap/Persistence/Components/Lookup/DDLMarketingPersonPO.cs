using System.Data;

namespace Cap.Persistence.Components.Lookup
{
    /// <summary>
    /// The marketing persons of a zone (MARKETING_PERSON).
    /// </summary>
    public class DDLMarketingPersonPO : PersistenceObject
    {
        public override void Read(string zoneId, DataSet ds)
        {
            Fill(ds, "MarketingPersonLookUp", "select marketing_person_id, marketing_person_nme from marketing_person where zone_id = @p0::int order by marketing_person_nme", zoneId);
        }
    }
}
