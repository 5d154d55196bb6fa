using System;

namespace Cap.Infrastructure.Entities.LookUp
{
    /// <summary>
    /// The branches of a company ("BranchLookUp").
    /// </summary>
    [Serializable]
    public class BranchDDlEntity : BusinessEntity
    {
    }
}
