using System.Collections.Generic;
using CAP.Business.Contracts;
using CAP.Business.Contracts.Proposal;
using Cap.Persistence.Components;

namespace NFS.Persistence.DAL.Proposal
{
    /// <summary>
    /// The direct-debit bank accounts of the applicants (BANK_DD).
    /// </summary>
    public class APPLICANT_DETAILPO : DataAccessObject
    {
        public APPLICANT_DETAILPO(UserInfo user) : base(user)
        {
        }

        public void DeleteDDBankInfo(string applicationNumber)
        {
            PersistenceObject.Execute("delete from bank_dd where application_number = @p0", applicationNumber);
        }

        /// <summary>
        /// Writes each account in place of the application's stored one of the same UNION_PAY_IND.
        /// </summary>
        public void UpdateDDBank(List<BANK_DD> accounts)
        {
            foreach (BANK_DD account in accounts)
            {
                PersistenceObject.Execute("delete from bank_dd where application_number = @p0 and union_pay_ind is not distinct from @p1", account.APPLICATION_NUMBER, account.UNION_PAY_IND);
            }
            Write(accounts, false);
        }
    }
}
