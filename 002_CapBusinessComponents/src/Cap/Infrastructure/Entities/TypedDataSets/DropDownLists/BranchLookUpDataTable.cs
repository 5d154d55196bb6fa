using System;
using System.Data;

namespace Cap.Infrastructure.Entities.TypedDataSets.DropDownLists
{
    /// <summary>
    /// The branches drop-down list ("BranchLookUp").
    /// </summary>
    [Serializable]
    public class BranchLookUpDataTable : DataTable
    {
    }
}
