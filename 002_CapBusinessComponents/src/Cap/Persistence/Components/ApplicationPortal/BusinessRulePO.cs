using System.Data;

namespace Cap.Persistence.Components.ApplicationPortal
{
    /// <summary>
    /// The business rules of an application for a user's role.
    /// </summary>
    public class BusinessRulePO : PersistenceObject
    {
        public void Read(string application, string userName, DataSet ds)
        {
            Fill(ds, "BusinessRule", "select rule_cde, rule_value from user_business_rule where application_id = @p0 and workflow_login_nme = @p1", application, userName);
        }
    }
}
