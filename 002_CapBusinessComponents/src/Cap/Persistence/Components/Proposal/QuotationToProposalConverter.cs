using System;
using System.Text.RegularExpressions;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// Issues proposal, quotation and template numbers from running numbers (NUMBER_SEQUENCE) and
    /// converts quotations to proposals. A number is "" when none can be issued.
    /// </summary>
    public class QuotationToProposalConverter : PersistenceObject
    {
        /// <summary>
        /// P, the company code, "-" and the company's next running number in six digits.
        /// </summary>
        public string GetProposalNo(string companyCode)
        {
            return Number("P", companyCode);
        }

        /// <summary>
        /// The next revision of the proposal: its number without a revision suffix, "-R" and the
        /// revision's running number.
        /// </summary>
        public string GetProposalNo(string proposalNo, string companyCode)
        {
            return Revision(proposalNo);
        }

        /// <summary>
        /// As GetProposalNo, beginning with Q.
        /// </summary>
        public string GetQuotationNo(string companyCode)
        {
            return Number("Q", companyCode);
        }

        public string GetQuotationNo(string quotationNo, string companyCode)
        {
            return Revision(quotationNo);
        }

        /// <summary>
        /// T, the user, "-" and the user's next running number.
        /// </summary>
        public string GetTemplateNo(string userName)
        {
            return string.IsNullOrEmpty(userName) ? "" : "T" + userName + "-" + Next("T" + userName);
        }

        /// <summary>
        /// Makes the quotation a new application (status 05) under a proposal number of the
        /// company and returns that number; "EXISTS" when it was converted before, "" when there is
        /// no such quotation.
        /// </summary>
        public string ConvertQuotationToProposal(string quotationNo, string companyCode, string identificationCode)
        {
            object converted = Scalar("select coalesce(application_number, '') from quotation_header where quot_no = @p0", quotationNo);
            if (converted == null)
            {
                return "";
            }
            if ((string)converted != "")
            {
                return "EXISTS";
            }
            string proposalNo = GetProposalNo(companyCode);
            if (proposalNo != "")
            {
                Execute("insert into application (application_number, status_code, user_name) select @p1, '05', user_name from quotation_header where quot_no = @p0;"
                    + " update quotation_header set application_number = @p1 where quot_no = @p0", quotationNo, proposalNo);
            }
            return proposalNo;
        }

        private static string Number(string prefix, string code)
        {
            return string.IsNullOrEmpty(code) ? "" : prefix + code + "-" + Next(prefix + code).ToString("000000");
        }

        private static string Revision(string number)
        {
            if (string.IsNullOrEmpty(number))
            {
                return "";
            }
            string original = Regex.Replace(number, "-R[0-9]+$", "");
            return original + "-R" + Next(original + "-R");
        }

        private static int Next(string key)
        {
            return Convert.ToInt32(Scalar("insert into number_sequence values (@p0, 1) on conflict (seq_key) do update set last_nbr = number_sequence.last_nbr + 1 returning last_nbr", key));
        }
    }
}
