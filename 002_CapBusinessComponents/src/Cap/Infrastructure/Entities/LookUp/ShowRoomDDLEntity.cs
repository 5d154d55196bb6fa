using System;

namespace Cap.Infrastructure.Entities.LookUp
{
    /// <summary>
    /// The showrooms of a dealer ("ShowroomLookUp").
    /// </summary>
    [Serializable]
    public class ShowRoomDDLEntity : BusinessEntity
    {
    }
}
