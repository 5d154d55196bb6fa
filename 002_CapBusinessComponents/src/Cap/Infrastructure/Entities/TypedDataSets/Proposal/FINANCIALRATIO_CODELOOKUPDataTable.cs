using System;
using System.Data;

namespace Cap.Infrastructure.Entities.TypedDataSets.Proposal
{
    /// <summary>
    /// The financial figure code of each five-character formula identifier
    /// (FINANCIALRATIO_CODELOOKUP).
    /// </summary>
    [Serializable]
    public class FINANCIALRATIO_CODELOOKUPDataTable : DataTable
    {
        public FINANCIALRATIO_CODELOOKUPDataTable() : base("FINANCIALRATIO_CODELOOKUP")
        {
            Columns.Add("IDENTIFIER", typeof(string));
            Columns.Add("CODE", typeof(string));
        }
    }
}
