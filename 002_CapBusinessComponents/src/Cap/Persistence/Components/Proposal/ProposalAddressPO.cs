using System.Data;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// Post codes (POST_CODE) and duplicate checks on the applicants' addresses (APPLICANT_ADDRESS).
    /// </summary>
    public class ProposalAddressPO : PersistenceObject
    {
        public void ReadAddress(string postCode, DataSet ds)
        {
            Fill(ds, "POST_CODE", "select * from post_code where post_cde = @p0 order by district_nme", postCode);
        }

        /// <summary>
        /// The latest application with an applicant of the type at the address of the address
        /// type: contractNo is its number and decision its status, both "" when there is none.
        /// </summary>
        public void ValidateAddress(string applicationNumber, string address, string applicantType, string addressTypeCode, ref string contractNo, ref string decision)
        {
            ProposalApplicantDetailPO.FindDuplicate("applicant_address", "d.address_txt = @p2 and d.address_type_cde = @p3", false, new object[] { applicationNumber, applicantType, address, addressTypeCode }, ref contractNo, ref decision);
        }

        /// <summary>
        /// As ValidateAddress, among the applications other than this one.
        /// </summary>
        public void ValidateAddressOnEdit(string applicationNumber, string address, string applicantType, string addressTypeCode, ref string contractNo, ref string decision)
        {
            ProposalApplicantDetailPO.FindDuplicate("applicant_address", "d.address_txt = @p2 and d.address_type_cde = @p3", true, new object[] { applicationNumber, applicantType, address, addressTypeCode }, ref contractNo, ref decision);
        }
    }
}
