using System;

namespace CAP.Business.Contracts
{
    /// <summary>
    /// Profile of a logged-in user (BP_SYS_USER).
    /// </summary>
    [Serializable]
    public class UserInfo
    {
        public string WORKFLOW_LOGIN_NME { get; set; }
        public string USER_NME { get; set; }
        public int ROLE_ID { get; set; }
        public int COMPANY_ID { get; set; }
        public string ACTIVE_IND { get; set; }
    }
}
