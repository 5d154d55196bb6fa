/*
 * Serializable asset row holding make, brand and model codes as strings, each paired with a
 * computed null flag.
 */
using System;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// An asset of an application (VEHICLE_DETAIL).
    /// </summary>
    [Serializable]
    public class VEHICLE_DETAIL
    {
        public string APPLICATION_NUMBER { get; set; }
        public decimal IDENTIFICATION_CODE { get; set; }
        public string ASSET_MAKE_CDE { get; set; }
        public string ASSET_BRAND_CDE { get; set; }
        public string ASSET_MODEL_CDE { get; set; }
        /// <summary>
        /// Flags test only for null, so any non-null code, whatever its content, counts as present.
        /// </summary>
        public bool IsASSET_MAKE_CDENull { get { return ASSET_MAKE_CDE == null; } }
        public bool IsASSET_BRAND_CDENull { get { return ASSET_BRAND_CDE == null; } }
        public bool IsASSET_MODEL_CDENull { get { return ASSET_MODEL_CDE == null; } }
    }
}
