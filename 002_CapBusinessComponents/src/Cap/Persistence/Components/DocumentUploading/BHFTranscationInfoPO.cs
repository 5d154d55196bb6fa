using System.Data;

namespace Cap.Persistence.Components.DocumentUploading
{
    /// <summary>
    /// The transaction-information section of a credit-report spreadsheet (BHF_TRANSACTION_INFO).
    /// </summary>
    public class BHFTranscationInfoPO : DocumentUploadingPO
    {
        public override void Insert(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            Save(ds, "BHF_TRANSACTION_INFO", DataViewRowState.Added);
        }
    }
}
