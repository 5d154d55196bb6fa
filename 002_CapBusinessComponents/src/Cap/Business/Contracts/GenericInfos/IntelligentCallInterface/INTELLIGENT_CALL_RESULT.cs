/*
 * Holds the four verification results of an intelligent call, each kept as a string.
 */
using System;

namespace Cap.Business.Contracts.GenericInfos.IntelligentCallInterface
{
    /// <summary>
    /// The verification results of an intelligent call.
    /// </summary>
    [Serializable]
    public class INTELLIGENT_CALL_RESULT
    {
        /// <summary>
        /// All four results start null, since none has an initializer.
        /// </summary>
        public string LIVING_ADDRESS_VERIFICATION { get; set; }
        public string EMPLOYMENT_VERIFICATION { get; set; }
        public string CONTACT_NAME_VERIFICATION { get; set; }
        public string CONTACT_PHONE_VERIFICATION { get; set; }
    }
}
