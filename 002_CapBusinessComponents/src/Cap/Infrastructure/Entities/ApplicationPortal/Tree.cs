using System;

namespace Cap.Infrastructure.Entities.ApplicationPortal
{
    /// <summary>
    /// Portal menu nodes ("Tree"), a user's privileges ("Privileges") or the version ("Version").
    /// </summary>
    [Serializable]
    public class Tree : BusinessEntity
    {
    }
}
