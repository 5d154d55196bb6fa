using System;
using System.Collections.Generic;

namespace CAP.Business.Contracts
{
    /// <summary>
    /// A user's business rules (code to value) and privilege codes.
    /// </summary>
    [Serializable]
    public class BusinessRules
    {
        public Dictionary<string, string> RULES { get; set; } = new Dictionary<string, string>();
        public List<string> PRIVILEGES { get; set; } = new List<string>();
    }
}
