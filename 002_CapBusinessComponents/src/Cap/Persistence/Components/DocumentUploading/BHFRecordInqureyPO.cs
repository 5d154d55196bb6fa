using System.Data;

namespace Cap.Persistence.Components.DocumentUploading
{
    /// <summary>
    /// The record-inquiry section of a credit-report spreadsheet (BHF_RECORD_INQUIRY).
    /// </summary>
    public class BHFRecordInqureyPO : DocumentUploadingPO
    {
        public override void Insert(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            Save(ds, "BHF_RECORD_INQUIRY", DataViewRowState.Added);
        }
    }
}
