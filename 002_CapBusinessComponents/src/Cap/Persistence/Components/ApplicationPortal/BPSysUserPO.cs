using System;
using System.Data;

namespace Cap.Persistence.Components.ApplicationPortal
{
    /// <summary>
    /// The user table BP_SYS_USER.
    /// </summary>
    public class BPSysUserPO : PersistenceObject
    {
        /// <summary>
        /// Fills BP_SYS_USER with the user's row and BP_SYS_USER_HTR with the user's password history.
        /// </summary>
        public override void Read(string login, DataSet ds)
        {
            Fill(ds, "BP_SYS_USER", "select * from bp_sys_user where workflow_login_nme = @p0", login);
            Fill(ds, "BP_SYS_USER_HTR", "select * from bp_sys_user_htr where workflow_login_nme = @p0 order by history_seq", login);
        }

        public override void Update(DataSet ds)
        {
            Save(ds, "BP_SYS_USER", DataViewRowState.ModifiedCurrent);
        }

        /// <summary>
        /// Records the failed login attempts and the active flag they leave.
        /// </summary>
        public void CAPUpdateUserActive(string userName, int attemptMSR, string activeIndicator, DateTime executionDate, DateTime attemptDate)
        {
            Execute("update bp_sys_user set attempt_msr = @p1, active_ind = @p2, execution_dte = @p3, attempt_dte = @p4 where workflow_login_nme = @p0",
                userName, attemptMSR, activeIndicator, executionDate, attemptDate);
        }
    }
}
