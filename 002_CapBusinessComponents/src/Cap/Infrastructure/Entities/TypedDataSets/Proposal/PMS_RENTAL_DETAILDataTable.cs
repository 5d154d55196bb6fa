using System;
using System.Data;

namespace Cap.Infrastructure.Entities.TypedDataSets.Proposal
{
    /// <summary>
    /// The rental (repayment) schedule of each contract of an application (PMS_RENTAL_DETAIL).
    /// </summary>
    [Serializable]
    public class PMS_RENTAL_DETAILDataTable : DataTable
    {
        public PMS_RENTAL_DETAILDataTable() : base("PMS_RENTAL_DETAIL")
        {
            Columns.Add("APPLICATION_NUMBER", typeof(string));
            Columns.Add("IDENTIFICATION_CODE", typeof(decimal));
            Columns.Add("INSTALLMENT_NO", typeof(int));
            Columns.Add("RENTAL_AMT", typeof(decimal));
        }
    }
}
