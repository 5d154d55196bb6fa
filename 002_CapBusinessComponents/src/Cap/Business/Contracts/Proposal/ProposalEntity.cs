using System;
using System.Collections.Generic;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// A proposal as contract objects: one list per table, each item a row of the table of its class.
    /// </summary>
    [Serializable]
    public class ProposalEntity
    {
        public List<APPLICATION> APPLICATION { get; set; }
        public List<APPLICANT_TYPE> APPLICANT_TYPE { get; set; }
        public List<APPLICANT_DETAIL> APPLICANT_DETAIL { get; set; }
        public List<COMPANY_DETAIL> COMPANY_DETAIL { get; set; }
        public List<VEHICLE_DETAIL> VEHICLE_DETAIL { get; set; }
        public List<CONTRACT_DETAIL> CONTRACT_DETAIL { get; set; }
        public List<CAPEXPOSURE> CAPEXPOSURE { get; set; }
        public List<CMSEXPOSURE> CMSEXPOSURE { get; set; }
        public List<BANK_DD> BANK_DD { get; set; }
    }
}
