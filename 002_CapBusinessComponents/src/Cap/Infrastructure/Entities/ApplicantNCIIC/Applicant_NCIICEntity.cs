using System;

namespace Cap.Infrastructure.Entities.ApplicantNCIIC
{
    /// <summary>
    /// An application's applicant NCIIC records ("APPLICANT_NCIIC").
    /// </summary>
    [Serializable]
    public class Applicant_NCIICEntity : BusinessEntity
    {
    }
}
