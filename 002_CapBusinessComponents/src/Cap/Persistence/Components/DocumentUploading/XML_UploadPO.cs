/*
 * Writes only the rows added to the DataSet's XML_UPLOAD table; changed or deleted rows are not
 * written here.
 */
using System.Data;

namespace Cap.Persistence.Components.DocumentUploading
{
    /// <summary>
    /// Uploaded XML documents (XML_UPLOAD).
    /// </summary>
    public class XML_UploadPO : DocumentUploadingPO
    {
        public override void Insert(DataSet ds)
        {
            Save(ds, "XML_UPLOAD", DataViewRowState.Added);
        }
    }
}
