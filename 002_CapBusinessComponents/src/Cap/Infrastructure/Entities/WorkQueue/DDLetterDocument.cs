using System;

namespace Cap.Infrastructure.Entities.WorkQueue
{
    /// <summary>
    /// The documents of an application's DD letter (DD_LETTER_DOCUMENT).
    /// </summary>
    [Serializable]
    public class DDLetterDocument : BusinessEntity
    {
    }
}
