using System;

namespace CAP.Business.Contracts.WorkQueue
{
    /// <summary>
    /// The data-modification record of an application (DATAMODIFICATION).
    /// </summary>
    [Serializable]
    public class DataModification
    {
        public string APPLICATION_NUMBER { get; set; }
        public string MODIFICATION_IND { get; set; }
        public string MODIFICATION_REASON { get; set; }
        public string MODIFIED_BY { get; set; }
    }
}
