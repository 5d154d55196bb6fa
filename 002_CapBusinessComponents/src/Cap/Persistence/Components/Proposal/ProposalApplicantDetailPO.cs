using System;
using System.Data;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// Duplicate checks on the individual applicants (APPLICANT_DETAIL).
    /// </summary>
    public class ProposalApplicantDetailPO : PersistenceObject
    {
        /// <summary>
        /// The latest application with an applicant of the type holding the ID card: contractNo is
        /// its number and decision its status, both "" when there is none.
        /// </summary>
        public void ValidateIDCardNo(string applicationNumber, string idCardNo, string applicantType, ref string contractNo, ref string decision)
        {
            FindDuplicate("applicant_detail", "d.id_card_nbr = @p2", false, new object[] { applicationNumber, applicantType, idCardNo }, ref contractNo, ref decision);
        }

        /// <summary>
        /// As ValidateIDCardNo, among the applications other than this one.
        /// </summary>
        public void ValidateIDCardNoOnEdit(string applicationNumber, string idCardNo, string applicantType, ref string contractNo, ref string decision)
        {
            FindDuplicate("applicant_detail", "d.id_card_nbr = @p2", true, new object[] { applicationNumber, applicantType, idCardNo }, ref contractNo, ref decision);
        }

        /// <summary>
        /// The latest application (on edit: other than @p0) with an applicant of the type @p1 whose
        /// row in the table meets the condition: its number and its status description, or "".
        /// </summary>
        internal static void FindDuplicate(string table, string condition, bool onEdit, object[] values, ref string contractNo, ref string decision)
        {
            DataSet ds = new DataSet();
            Fill(ds, "Duplicate", "select a.application_number, s.description from applicant_type t join application a on a.application_number = t.application_number"
                + " join " + table + " d on d.application_number = t.application_number and d.identification_code = t.identification_code"
                + " left join status_codes s on s.application_status_code = a.status_code where t.applicant_type = @p1 and " + condition
                + (onEdit ? " and a.application_number <> @p0" : "") + " order by a.inserted_dte desc limit 1", values);
            DataRow[] found = ds.Tables[0].Select();
            contractNo = found.Length > 0 ? Convert.ToString(found[0][0]) : "";
            decision = found.Length > 0 ? Convert.ToString(found[0][1]) : "";
        }
    }
}
