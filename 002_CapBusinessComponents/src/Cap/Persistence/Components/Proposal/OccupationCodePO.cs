/*
 * Reads the main applicant's occupation code with a single query through the base Scalar helper.
 */
using System;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The occupation of an application's main applicant.
    /// </summary>
    public class OccupationCodePO : PersistenceObject
    {
        public string OccupationCode(string applicationNumber)
        {
            // No matching main applicant, or a null code, gives "" rather than null.
            return Convert.ToString(Scalar("select d.occupation_cde from applicant_detail d join applicant_type t on t.application_number = d.application_number and t.identification_code = d.identification_code where d.application_number = @p0 and t.main_applicant = 'Y'", applicationNumber));
        }
    }
}
