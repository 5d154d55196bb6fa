/*
 * Serializable exposure row that pairs the applicant's own application and role indicators with
 * EXP_ fields describing the exposed application and applicant.
 */
using System;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// An application in which an applicant has exposure (CAPEXPOSURE).
    /// </summary>
    [Serializable]
    public class CAPEXPOSURE
    {
        public string APPLICATION_NUMBER { get; set; }
        public decimal IDENTIFICATION_CODE { get; set; }
        /// <summary>
        /// LINE_NBR is the only int; the numeric ids below are long and the amount is decimal.
        /// </summary>
        public int LINE_NBR { get; set; }
        public string APPLICANT_TYPE_IND { get; set; }
        public string APPLICANT_ROLE_IND { get; set; }
        public string EXP_APPLICATION_NUMBER { get; set; }
        public string APPLICATION_STATUS_CDE { get; set; }
        public string EXP_TYPE_IND { get; set; }
        public string IS_EXPOSED_IND { get; set; }
        public string FACILITY_TYPE_IND { get; set; }
        public string EXP_APPLICANT_ROLE_IND { get; set; }
        public string EXP_APPLICANT_TYPE_IND { get; set; }
        public string SYS_IDENTIFIED_IND { get; set; }
        public string EXP_APPLICANT_CARD_ID { get; set; }
        public string EXP_APPLICANT_NAME { get; set; }
        public string ASSET_MAKE_CDE { get; set; }
        public string ASSET_BRAND_CDE { get; set; }
        public string ASSET_MODEL_CDE { get; set; }
        /// <summary>
        /// All numeric fields here are non-nullable, so a missing amount, id or term count arrives
        /// as 0 rather than null; check for 0 where absence matters.
        /// </summary>
        public decimal NET_FINANCED_AMT { get; set; }
        public long BP_DEALER_ID { get; set; }
        public long FP_GROUP_ID { get; set; }
        public long FINANCIAL_PRODUCT_ID { get; set; }
        public long NO_OF_TERMS { get; set; }
    }
}
