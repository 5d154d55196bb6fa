using System;

namespace CAP.Business.Contracts.DocumentUploading
{
    /// <summary>
    /// One uploaded document of an application (view DocumentUploadingEntity).
    /// </summary>
    [Serializable]
    public class DocumentUploadingEntity
    {
        public decimal DOCUMENT_NUMBER { get; set; }
        public string APPLICATION_NUMBER { get; set; }
        public string FILE_NAME { get; set; }
        public string SPECIAL_DOCUMENT_IND { get; set; }
    }
}
