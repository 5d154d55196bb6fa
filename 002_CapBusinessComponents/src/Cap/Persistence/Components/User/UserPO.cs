using System;
using System.Data;
using CAP.Business.Contracts;
using Cap.Persistence.Components.ApplicationPortal;

namespace Cap.Persistence.Components.User
{
    /// <summary>
    /// Login, profile, role, rules, privileges and dealers of a user; applicant images.
    /// </summary>
    public class UserPO : PersistenceObject
    {
        public void ReadBusinessRules(string userName, ref BusinessRules bRules)
        {
            DataSet ds = new DataSet();
            Fill(ds, "Rules", "select rule_cde, rule_value from user_business_rule where workflow_login_nme = @p0", userName);
            bRules = bRules ?? new BusinessRules();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                bRules.RULES[(string)row["rule_cde"]] = row["rule_value"] as string;
            }
        }

        public void ReadPrivilages(string userName, ref BusinessRules bRules)
        {
            DataSet ds = new DataSet();
            new TreePO().ReadUserPrivileges(userName, null, ds);
            bRules = bRules ?? new BusinessRules();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                bRules.PRIVILEGES.Add((string)row["privilege_cde"]);
            }
        }

        /// <summary>
        /// The applicant's image and "first last" English name; both stay as they are when none is stored.
        /// </summary>
        public void ReadImages(string applicationNumber, string applicantType, decimal identificationCode, ref byte[] image, ref string applicantName)
        {
            DataSet ds = new DataSet();
            Fill(ds, "Image", "select i.image, trim(concat(a.first_name_eng, ' ', a.last_name_eng)) as applicant_nme from applicant_image i left join applicant_detail a on a.application_number = i.application_number and a.identification_code = i.identification_code where i.application_number = @p0 and i.applicant_type = @p1 and i.identification_code = @p2",
                applicationNumber, applicantType, identificationCode);
            if (ds.Tables[0].Rows.Count > 0)
            {
                image = ds.Tables[0].Rows[0]["image"] as byte[];
                applicantName = (string)ds.Tables[0].Rows[0]["applicant_nme"];
            }
        }

        public void ReadUserData(string loginName, ref UserInfo uInfo)
        {
            DataSet ds = new DataSet();
            Fill(ds, "User", "select workflow_login_nme, user_nme, role_id, company_id, active_ind from bp_sys_user where workflow_login_nme = @p0", loginName);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                uInfo = uInfo ?? new UserInfo();
                uInfo.WORKFLOW_LOGIN_NME = (string)row["workflow_login_nme"];
                uInfo.USER_NME = row["user_nme"] as string;
                uInfo.ROLE_ID = row.IsNull("role_id") ? 0 : (int)row["role_id"];
                uInfo.COMPANY_ID = row.IsNull("company_id") ? 0 : (int)row["company_id"];
                uInfo.ACTIVE_IND = (string)row["active_ind"];
            }
        }

        /// <summary>
        /// The user's ACTIVE_IND, or "" for an unknown user.
        /// </summary>
        public string GetUserActive(string loginName)
        {
            return Convert.ToString(Scalar("select active_ind from bp_sys_user where workflow_login_nme = @p0", loginName));
        }

        /// <summary>
        /// The login name when the encoded password matches the stored one, else "".
        /// </summary>
        public string IsUserValid(string loginName, string password)
        {
            return Convert.ToString(Scalar("select workflow_login_nme from bp_sys_user where workflow_login_nme = @p0 and workflow_password_txt = @p1", loginName, password));
        }

        public void ReadDealers(DataSet ds, string userName)
        {
            Fill(ds, "DealerLookUp", "select business_partner_id, business_partner_nme from dealerlookup where workflow_login_nme = @p0", userName);
        }

        /// <summary>
        /// The user's ROLE_ID as text, or "-1" when the user or role is unknown.
        /// </summary>
        public string ReadUserRole(string userName)
        {
            return Convert.ToString(Scalar("select role_id from bp_sys_user where workflow_login_nme = @p0", userName) ?? -1);
        }

        /// <summary>
        /// The team lead of a workflow criteria, or "" when none is set.
        /// </summary>
        public string ReadTLFromCriteriaId(int criteriaId)
        {
            return Convert.ToString(Scalar("select tl_login_nme from workflow_criteria where criteria_id = @p0", criteriaId));
        }

        /// <summary>
        /// The team lead of the criteria and the role of the user the application is forwarded to.
        /// </summary>
        public void ReadForwardedAppInfo(string forwardUserName, int criteriaId, ref string strTL, ref string strUserRole)
        {
            strTL = ReadTLFromCriteriaId(criteriaId);
            strUserRole = ReadUserRole(forwardUserName);
        }
    }
}
