using System.Data;

namespace Cap.Persistence.Components.DocumentUploading
{
    /// <summary>
    /// The company-account section of a credit-report spreadsheet (BHF_COMPANY_ACC).
    /// </summary>
    public class BHFCompanyAccPO : DocumentUploadingPO
    {
        public override void Insert(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            Save(ds, "BHF_COMPANY_ACC", DataViewRowState.Added);
        }
    }
}
