using System;
using System.Data;

namespace Cap.Persistence.Components.ApplicationPortal
{
    /// <summary>
    /// The portal menu (MENU_TREE) as far as the user's privileges reach, the privileges, the
    /// version number and the days left before the password expires.
    /// </summary>
    public class TreePO : PersistenceObject
    {
        private const string VisibleNodes = "select t.* from menu_tree t join user_privilege p on p.privilege_cde = t.privilege_cde where p.workflow_login_nme = @p0";

        public override void Read(string userName, DataSet ds)
        {
            Fill(ds, "Tree", VisibleNodes + " order by t.application_id, t.order_nbr", userName);
        }

        public void ReadChildNodes(string userName, string applicationId, string parentName, IDbTransaction tx, DataSet ds)
        {
            Fill(ds, "Tree", VisibleNodes + " and t.application_id = @p1 and t.parent_nme = @p2 order by t.order_nbr", userName, applicationId, parentName);
        }

        public void ReadUserPrivileges(string userName, IDbTransaction tx, DataSet ds)
        {
            Fill(ds, "Privileges", "select privilege_cde from user_privilege where workflow_login_nme = @p0", userName);
        }

        public void ReadVersionNumber(IDbTransaction tx, DataSet ds)
        {
            Fill(ds, "Version", "select parameter_value as version_number from config_parameters where parameter_nme = 'VERSION_NUMBER'");
        }

        /// <summary>
        /// PASSWORD_EXPIRY_MSR days from the last password change, less the days gone since; -1
        /// when either is unknown.
        /// </summary>
        public int GetNoOfExpiryDays(string userName)
        {
            return Convert.ToInt32(Scalar("select password_expiry_msr - (current_date - last_passwordexpiry_dte::date) from bp_sys_user where workflow_login_nme = @p0", userName) ?? -1);
        }
    }
}
