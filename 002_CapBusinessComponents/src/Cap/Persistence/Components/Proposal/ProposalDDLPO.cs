/*
 * Fills named tables of the caller's DataSet with drop-down lists, each from its own query and
 * connection. The cascade methods take the id picked one level up, so a company's branches load
 * before its zones, and zones before marketing persons.
 */
using System.Data;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The drop-down lists of the proposal screen: companies, dealers and product groups, and the
    /// cascades company → branch → zone → marketing person and dealer → showroom.
    /// </summary>
    public class ProposalDDLPO : PersistenceObject
    {
        public void GetAllDDLs(DataSet ds, IDbTransaction tx)
        {
            // Filling a table that already exists in the DataSet appends its rows; they are not
            // cleared first.
            Fill(ds, "Company", "select company_id, company_nme from company order by company_nme");
            Fill(ds, "Dealer", "select business_partner_id, business_partner_nme from business_partner order by business_partner_nme");
            Fill(ds, "ProductGroup", "select fp_group_id, fp_group_dsc from product_group order by fp_group_dsc");
        }

        public void GetBranchesByCompany(string companyId, DataSet ds, IDbTransaction tx)
        {
            // The id arrives as text and is cast to int in SQL, so a non-numeric value fails in
            // the database rather than in C#.
            Fill(ds, "Branch", "select bp_branch_id, branch_nme from branch where company_id = @p0::int order by branch_nme", companyId);
        }

        public void GetZonesByBranch(string branchId, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "Zone", "select zone_id, zone_nme from zone where bp_branch_id = @p0::int order by zone_nme", branchId);
        }

        public void GetMarketingPersonByZone(string zoneId, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "MarketingPerson", "select marketing_person_id, marketing_person_nme from marketing_person where zone_id = @p0::int order by marketing_person_nme", zoneId);
        }

        public void GetShowroomsByDealer(string dealerId, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "Showroom", "select showroom_id, showroom_nme from showroom where business_partner_id = @p0::int order by showroom_nme", dealerId);
        }
    }
}
