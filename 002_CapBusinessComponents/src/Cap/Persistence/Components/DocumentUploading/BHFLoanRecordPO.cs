using System.Data;

namespace Cap.Persistence.Components.DocumentUploading
{
    /// <summary>
    /// The loan-record section of a credit-report spreadsheet (BHF_LOAN_RECORD).
    /// </summary>
    public class BHFLoanRecordPO : DocumentUploadingPO
    {
        public override void Insert(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            Save(ds, "BHF_LOAN_RECORD", DataViewRowState.Added);
        }
    }
}
