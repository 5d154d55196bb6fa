using System;
using System.Data;

namespace Cap.Infrastructure.Entities.Proposal
{
    /// <summary>
    /// Drop-down lists: the linear-values lookup (LINEARValuesLookup, once read), the field
    /// investigators (Field_Investigator) and, as the proposal screen reads them, Company, Dealer,
    /// ProductGroup, Branch, Zone, MarketingPerson, Showroom, Make and Product_TypeLookUp.
    /// </summary>
    [Serializable]
    public class ProposalDDLEntity : BusinessEntity
    {
        public ProposalDDLEntity()
        {
            ds.Tables.Add(new DropDownLists.Field_InvestigatorDataTable());
        }

        public DataTable LINEARValuesLookup
        {
            get { return ds.Tables["LINEARValuesLookup"]; }
        }

        public DropDownLists.Field_InvestigatorDataTable Field_Investigator
        {
            get { return (DropDownLists.Field_InvestigatorDataTable)ds.Tables["Field_Investigator"]; }
        }
    }
}
