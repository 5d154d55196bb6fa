using System.Data;

namespace Cap.Persistence.Components.UserCulture
{
    /// <summary>
    /// The user's language code (ENG, THI, CHI) from BP_SYS_USER.
    /// </summary>
    public class UserCulturePO : PersistenceObject
    {
        public override void Read(string userName, DataSet ds)
        {
            Fill(ds, "UserCulture", "select language_cde from bp_sys_user where workflow_login_nme = @p0", userName);
        }
    }
}
