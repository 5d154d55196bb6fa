using System;

namespace CAP.Business.Contracts.ProposalDDL
{
    /// <summary>
    /// A financial product a dealer offers (view PRODUCTTYPELOOKUP).
    /// </summary>
    [Serializable]
    public class ProductTypeLookUp
    {
        public string BUSINESS_PARTNER_ID { get; set; }
        public int FINANCIAL_PRODUCT_ID { get; set; }
        public string FINANCIAL_PRODUCT_DSC { get; set; }
    }
}
