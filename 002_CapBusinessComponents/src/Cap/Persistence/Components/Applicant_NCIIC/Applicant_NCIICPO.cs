/*
 * Reads an application's APPLICANT_NCIIC rows, and the applicant detail and type rows they are
 * made from, into the caller's DataSet. It also writes APPLICANT_NCIIC rows back and deletes all
 * of an application's records by its number. Insert passes only rows in the Added state and Update
 * only rows in the ModifiedCurrent state, so a row must already be added or changed in the DataSet
 * before the matching call.
 */
using System.Data;

namespace Cap.Persistence.Components.Applicant_NCIIC
{
    /// <summary>
    /// An application's applicant NCIIC records (APPLICANT_NCIIC) and the applicant rows they are
    /// made from.
    /// </summary>
    public class Applicant_NCIICPO : PersistenceObject
    {
        public void Read_ApplicantDetail(string applicationNumber, DataSet ds)
        {
            Fill(ds, "APPLICANT_DETAIL", "select * from applicant_detail where application_number = @p0", applicationNumber);
        }

        public void Read_Applicant_TypeDetail(string applicationNumber, DataSet ds)
        {
            // Applicant types are read by the proposal component's own applicant-type reader,
            // which fills this same DataSet.
            new Proposal.ProposalApplicantTypePO().Read(applicationNumber, ds);
        }

        public override void Read(string applicationNumber, DataSet ds)
        {
            Fill(ds, "APPLICANT_NCIIC", "select * from applicant_nciic where application_number = @p0", applicationNumber);
        }

        public override void Insert(DataSet ds)
        {
            Save(ds, "APPLICANT_NCIIC", DataViewRowState.Added);
        }

        public override void Update(DataSet ds)
        {
            Save(ds, "APPLICANT_NCIIC", DataViewRowState.ModifiedCurrent);
        }

        /// <summary>
        /// Deletes the application's records; an empty number matches none.
        /// </summary>
        public void Delete(string applicationNumber)
        {
            Execute("delete from applicant_nciic where application_number = @p0", applicationNumber);
        }
    }
}
