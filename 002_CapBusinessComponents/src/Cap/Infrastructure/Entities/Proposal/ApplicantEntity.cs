using System;

namespace Cap.Infrastructure.Entities.Proposal
{
    /// <summary>
    /// The applicants of an application with their types ("APPLICANT_TYPE").
    /// </summary>
    [Serializable]
    public class ApplicantEntity : BusinessEntity
    {
    }
}
