using System.Data;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The application templates (status 98) of a user ("APPLICATION"), and changed applications.
    /// </summary>
    public class ProposalApplicationPO : PersistenceObject
    {
        private const string Templates = "select * from application where status_code = '98' and user_name = @p0";

        public void ReadTemplate(string userId, DataSet ds, IDbTransaction tx = null)
        {
            Fill(ds, "APPLICATION", Templates + " order by template_dsc", userId);
        }

        /// <summary>
        /// The user's templates whose description holds the text, whatever its case.
        /// </summary>
        public void SearchTemplate(string userId, string templateDesc, DataSet ds, IDbTransaction tx = null)
        {
            Fill(ds, "APPLICATION", Templates + " and template_dsc ilike '%' || @p1 || '%' order by template_dsc", userId, templateDesc);
        }

        /// <summary>
        /// Writes the changed applications.
        /// </summary>
        public override void Update(DataSet ds)
        {
            Save(ds, "APPLICATION", DataViewRowState.ModifiedCurrent);
        }
    }
}
