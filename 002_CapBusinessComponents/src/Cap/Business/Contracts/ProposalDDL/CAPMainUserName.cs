using System;

namespace CAP.Business.Contracts.ProposalDDL
{
    /// <summary>
    /// The name of the user WKF_LOGIN_NME (view CAPMAINUSERNAME).
    /// </summary>
    [Serializable]
    public class CAPMainUserName
    {
        public string WKF_LOGIN_NME { get; set; }
        public string USER_NME { get; set; }
    }
}
