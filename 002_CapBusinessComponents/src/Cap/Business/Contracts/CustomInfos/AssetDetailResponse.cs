/*
 * A plain serializable carrier of an asset's figures: the two amounts are decimals, while every
 * specification value is a string, so units and formats pass through unchanged.
 */
using System;

namespace CAP.Business.Contracts.CustomInfos
{
    /// <summary>
    /// Price, service fee and specification of an asset.
    /// </summary>
    [Serializable]
    public class AssetDetailResponse
    {
        public decimal Price { get; set; }
        public decimal ServiceFeeAmt { get; set; }
        /// <summary>
        /// Nothing here parses or validates these strings.
        /// </summary>
        public string Transmission { get; set; }
        public string EngineSize { get; set; }
        public string TankCapacity { get; set; }
        public string Body { get; set; }
        public string PassengerCapacity { get; set; }
        public string UnladeMaxWeight { get; set; }
        public string LaidMaxWeight { get; set; }
        public string AssetCC { get; set; }
    }
}
