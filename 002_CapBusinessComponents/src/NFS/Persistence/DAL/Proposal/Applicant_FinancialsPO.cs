/*
 * Reads APPLICANT_FINANCIALS rows that match the filter into Applicant_Financials objects.
 */
using System.Collections;
using CAP.Business.Contracts.Proposal;
using CAP.Business.Contracts;
using NetSol.Core.Entities.Collection;

namespace NFS.Persistence.DAL.Proposal
{
    /// <summary>
    /// The applicants' financial figures (APPLICANT_FINANCIALS) as contract objects.
    /// </summary>
    public class Applicant_FinancialsPO : DataAccessObject
    {
        public Applicant_FinancialsPO(UserInfo user) : base(user)
        {
        }

        public GenericCollection<Applicant_Financials> Read(Hashtable filter)
        {
            // Each value goes through Convert.ChangeType to the property's type, or to T for a T?
            // property, so a column whose value will not convert throws.
            return Read<Applicant_Financials, GenericCollection<Applicant_Financials>>(filter);
        }
    }
}
