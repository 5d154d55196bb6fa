using System.Data;

namespace Cap.Persistence.Components.DocumentUploading
{
    /// <summary>
    /// The customer-information section of a credit-report spreadsheet (BHF_CUSTOMER_INFO).
    /// </summary>
    public class BHFCustomerInfoPO : DocumentUploadingPO
    {
        public override void Insert(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            Save(ds, "BHF_CUSTOMER_INFO", DataViewRowState.Added);
        }
    }
}
