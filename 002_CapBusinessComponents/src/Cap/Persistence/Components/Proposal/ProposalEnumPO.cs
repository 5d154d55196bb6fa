using System.Data;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The enum lists of the proposal screen (PROPOSAL_ENUM), one row per type and code.
    /// </summary>
    public class ProposalEnumPO : PersistenceObject
    {
        public void GetAllEnum(DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "ProposalEnum", "select enum_typ, enum_cde, enum_dsc from proposal_enum order by enum_typ, enum_cde");
        }
    }
}
