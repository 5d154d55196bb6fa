using System;

namespace Cap.Infrastructure.Entities.CommunicationChannel
{
    /// <summary>
    /// Messages about applications (table "MESSAGES").
    /// </summary>
    [Serializable]
    public class Messages : BusinessEntity
    {
    }
}
