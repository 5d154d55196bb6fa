using System;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// A request for the additional-exposure lists.
    /// </summary>
    [Serializable]
    public class AdditionalExposureRequest
    {
    }
}
