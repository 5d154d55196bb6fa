using System;

namespace CAP.Business.Contracts.ProposalDDL
{
    /// <summary>
    /// A user of the company of the user WF_LOGIN_NME (view CAPALLUSERNAME).
    /// </summary>
    [Serializable]
    public class CAPAllUserName
    {
        public string WF_LOGIN_NME { get; set; }
        public string WORKFLOW_LOGIN_NME { get; set; }
        public string USER_NME { get; set; }
    }
}
