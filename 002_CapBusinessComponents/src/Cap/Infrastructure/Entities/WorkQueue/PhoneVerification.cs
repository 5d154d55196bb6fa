using System;

namespace Cap.Infrastructure.Entities.WorkQueue
{
    /// <summary>
    /// The phone and fax verifications of an application (PHONEVERIFICATION).
    /// </summary>
    [Serializable]
    public class PhoneVerification : BusinessEntity
    {
    }
}
