using System;
using System.Data;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The contracts of an application (CONTRACT_DETAIL).
    /// </summary>
    public class ProposalContractPO : PersistenceObject
    {
        /// <summary>
        /// Sets the third-party contract status of the application's contracts; returns it, or ""
        /// when the application has none.
        /// </summary>
        public string Update_Third_Party_Contract_Status(string applicationNumber, string indicator, IDbTransaction tx)
        {
            return Convert.ToString(Scalar("update contract_detail set third_party_contract_sts = @p1 where application_number = @p0 returning third_party_contract_sts", applicationNumber, indicator));
        }
    }
}
