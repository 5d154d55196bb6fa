using System;

namespace Cap.Infrastructure.Entities.WorkQueue
{
    /// <summary>
    /// The history of an application's phone verifications (PHONEVERIFICATIONHISTORY).
    /// </summary>
    [Serializable]
    public class PhoneVerificationHistory : BusinessEntity
    {
    }
}
