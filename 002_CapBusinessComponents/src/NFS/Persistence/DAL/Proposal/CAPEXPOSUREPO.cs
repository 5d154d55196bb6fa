using System.Collections;
using CAP.Business.Contracts;
using CAP.Business.Contracts.Proposal;
using SolvaBex.Core.Entities.Collection;

namespace NFS.Persistence.DAL.Proposal
{
    /// <summary>
    /// The stored CAP exposure findings (table CAPEXPOSURE) by column values.
    /// </summary>
    public class CAPEXPOSUREPO : DataAccessObject
    {
        public CAPEXPOSUREPO(UserInfo user) : base(user)
        {
        }

        /// <summary>
        /// The additional (EXP_TYPE_IND 'A') findings that match the filter.
        /// </summary>
        public GenericCollection<CAPEXPOSURE> SearchCAPAdditionalExposure(Hashtable filter)
        {
            filter["EXP_TYPE_IND"] = "A";
            return Read<CAPEXPOSURE, GenericCollection<CAPEXPOSURE>>(filter);
        }
    }
}
