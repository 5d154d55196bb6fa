using System;
using System.Data;

namespace Cap.Infrastructure.Entities.DocumentUploading
{
    /// <summary>
    /// An application's uploaded documents ("DOCUMENT_UPLOADING", as the read fills it) or an
    /// uploaded XML document ("XML_UPLOAD").
    /// </summary>
    [Serializable]
    public class DocumentUploading : BusinessEntity
    {
        public DocumentUploading()
        {
            DataTable xml = ds.Tables.Add("XML_UPLOAD");
            xml.Columns.Add("APPLICATION_NUMBER");
            xml.Columns.Add("FILE_NAME");
            xml.Columns.Add("XML_DOCUMENT");
        }
    }
}
