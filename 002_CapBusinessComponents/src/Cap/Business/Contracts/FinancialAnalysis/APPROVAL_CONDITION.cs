/*
 * Serializable condition row whose fields are all strings except one nullable date.
 */
using System;

namespace CAP.Business.Contracts.FinancialAnalysis
{
    /// <summary>
    /// An approval condition of an application (APPROVAL_CONDITION).
    /// </summary>
    [Serializable]
    public class APPROVAL_CONDITION
    {
        public string APPLICATION_NUMBER { get; set; }
        public string CONDITION_CDE { get; set; }
        public string CONDITION_DSC { get; set; }
        public string CONDITION_STATUS { get; set; }
        public string APPROVED_BY { get; set; }
        /// <summary>
        /// Nullable, so a row can carry no approval date instead of defaulting to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? APPROVED_DTE { get; set; }
    }
}
