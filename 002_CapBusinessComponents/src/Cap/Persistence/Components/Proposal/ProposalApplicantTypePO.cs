using System.Data;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The applicants of an application with their types (APPLICANT_TYPE).
    /// </summary>
    public class ProposalApplicantTypePO : PersistenceObject
    {
        public override void Read(string applicationNumber, DataSet ds)
        {
            Fill(ds, "APPLICANT_TYPE", "select * from applicant_type where application_number = @p0", applicationNumber);
        }
    }
}
