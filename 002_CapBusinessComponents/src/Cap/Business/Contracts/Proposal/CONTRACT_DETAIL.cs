/*
 * Serializable contract row; every figure except IDENTIFICATION_CODE is a nullable decimal with a
 * matching computed null flag.
 */
using System;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// A contract (financial product) of an application (CONTRACT_DETAIL).
    /// </summary>
    [Serializable]
    public class CONTRACT_DETAIL
    {
        public string APPLICATION_NUMBER { get; set; }
        public decimal IDENTIFICATION_CODE { get; set; }
        public decimal? PRODUCT_GROUP { get; set; }
        public decimal? PRODUCT_TYPE { get; set; }
        public decimal? TERMS { get; set; }
        public decimal? FINANCED_AMOUNT { get; set; }
        /// <summary>
        /// Each flag is true exactly when the field's HasValue is false, so either check works;
        /// read Value only after one of them.
        /// </summary>
        public bool IsPRODUCT_GROUPNull { get { return PRODUCT_GROUP == null; } }
        public bool IsPRODUCT_TYPENull { get { return PRODUCT_TYPE == null; } }
        public bool IsTERMSNull { get { return TERMS == null; } }
        public bool IsFINANCED_AMOUNTNull { get { return FINANCED_AMOUNT == null; } }
    }
}
