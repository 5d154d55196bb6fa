using System.Collections;
using CAP.Business.Contracts;
using CAP.Business.Contracts.Proposal;
using SolvaBex.Core.Entities.Collection;

namespace NFS.Persistence.DAL.Proposal
{
    /// <summary>
    /// The stored contract-system exposure findings (table CMSEXPOSURE) by column values.
    /// </summary>
    public class CMSEXPOSUREPO : DataAccessObject
    {
        public CMSEXPOSUREPO(UserInfo user) : base(user)
        {
        }

        /// <summary>
        /// The additional (EXP_TYPE_IND 'A') findings that match the filter.
        /// </summary>
        public GenericCollection<CMSEXPOSURE> SearchCMSAdditionalExposure(Hashtable filter)
        {
            filter["EXP_TYPE_IND"] = "A";
            return Read<CMSEXPOSURE, GenericCollection<CMSEXPOSURE>>(filter);
        }
    }
}
