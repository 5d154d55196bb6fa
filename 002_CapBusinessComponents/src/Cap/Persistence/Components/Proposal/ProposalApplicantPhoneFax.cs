namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// Duplicate checks on the applicants' mobile numbers.
    /// </summary>
    public class ProposalApplicantPhoneFax : PersistenceObject
    {
        /// <summary>
        /// The latest application with an applicant of the type holding the mobile number:
        /// contractNo is its number and decision its status, both "" when there is none.
        /// </summary>
        public void ValidateMobileNo(string applicationNumber, string applicantType, string phoneNumber, ref string contractNo, ref string decision)
        {
            ProposalApplicantDetailPO.FindDuplicate("applicant_detail", "d.mobile_telephone = @p2", false, new object[] { applicationNumber, applicantType, phoneNumber }, ref contractNo, ref decision);
        }

        /// <summary>
        /// As ValidateMobileNo, among the applications other than this one.
        /// </summary>
        public void ValidateMobileNoOnEdit(string applicationNumber, string applicantType, string phoneNumber, ref string contractNo, ref string decision)
        {
            ProposalApplicantDetailPO.FindDuplicate("applicant_detail", "d.mobile_telephone = @p2", true, new object[] { applicationNumber, applicantType, phoneNumber }, ref contractNo, ref decision);
        }
    }
}
