using System;
using System.Data;

namespace Cap.Infrastructure.Entities.TypedDataSets.Proposal
{
    /// <summary>
    /// The contracts of an application, one per asset (CONTRACT_DETAIL).
    /// </summary>
    [Serializable]
    public class CONTRACT_DETAILDataTable : DataTable
    {
        public CONTRACT_DETAILDataTable() : base("CONTRACT_DETAIL")
        {
            Columns.Add("APPLICATION_NUMBER", typeof(string));
            Columns.Add("IDENTIFICATION_CODE", typeof(decimal));
            Columns.Add("FINANCED_AMOUNT", typeof(decimal));
        }
    }
}
