using System;

namespace CAP.Business.Contracts.NCIIC
{
    /// <summary>
    /// An applicant's ID card number and name to check with NCIIC.
    /// </summary>
    [Serializable]
    public class NCIICParams
    {
        public string IDCard { get; set; }
        public string Name { get; set; }
    }
}
