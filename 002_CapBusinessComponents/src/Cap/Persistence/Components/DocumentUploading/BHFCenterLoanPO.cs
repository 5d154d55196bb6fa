using System.Data;

namespace Cap.Persistence.Components.DocumentUploading
{
    /// <summary>
    /// The center-loan section of a credit-report spreadsheet (BHF_CENTER_LOAN).
    /// </summary>
    public class BHFCenterLoanPO : DocumentUploadingPO
    {
        public override void Insert(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            Save(ds, "BHF_CENTER_LOAN", DataViewRowState.Added);
        }
    }
}
