using System.Data;

namespace Cap.Persistence.Components.Lookup
{
    /// <summary>
    /// Branches (BRANCH).
    /// </summary>
    public class DDLBranchPO : PersistenceObject
    {
        /// <summary>
        /// The company's branches ("BranchLookUp").
        /// </summary>
        public override void Read(string companyId, DataSet ds)
        {
            Fill(ds, "BranchLookUp", "select bp_branch_id, branch_nme from branch where company_id = @p0::int order by branch_nme", companyId);
        }

        /// <summary>
        /// The company's branches that the user may see (USER_BRANCH), only the given branch
        /// unless it is null or empty.
        /// </summary>
        public void Read2(string companyId, string userName, string branchId, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "BranchLookUp", "select b.bp_branch_id, b.branch_nme from branch b join user_branch u on u.bp_branch_id = b.bp_branch_id where b.company_id = @p0::int and u.workflow_login_nme = @p1 and b.bp_branch_id = coalesce(nullif(@p2, '')::int, b.bp_branch_id) order by b.branch_nme", companyId, userName, branchId);
        }
    }
}
