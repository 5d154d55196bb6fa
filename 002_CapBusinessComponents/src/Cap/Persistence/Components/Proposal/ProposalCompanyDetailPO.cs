using System;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// Checks on the company applicants (COMPANY_DETAIL).
    /// </summary>
    public class ProposalCompanyDetailPO : PersistenceObject
    {
        /// <summary>
        /// isValid is 1 when no company applicant holds the lending code yet, else 0.
        /// </summary>
        public void ValidateLendingCode(string lendingCode, ref int isValid)
        {
            isValid = Convert.ToInt32(Scalar("select count(*) = 0 from company_detail where lending_cde = @p0", lendingCode));
        }
    }
}
