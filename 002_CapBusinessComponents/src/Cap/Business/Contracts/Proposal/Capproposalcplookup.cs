using System;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// One application of the proposal control panel (view CAPPROPOSALCPLOOKUP).
    /// </summary>
    [Serializable]
    public class Capproposalcplookup
    {
        public string APPLICATION_NUMBER { get; set; }
        public string STATUS_CODE { get; set; }
        public string DESCRIPTION { get; set; }
        public string USER_NAME { get; set; }
        public string CP_STATUS { get; set; }
        public DateTime INSERTED_DTE { get; set; }
    }
}
