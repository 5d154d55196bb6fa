/*
 * Turns the set search options into a column filter and reads the matching control-panel rows as
 * contract objects. Each option enters the filter only when it is non-null, while the user name
 * follows its own rule.
 */
using System.Collections;
using CAP.Business.Contracts;
using CAP.Business.Contracts.Proposal;
using Cap.Infrastructure.Entities.Proposal;
using NetSol.Core.Entities.Collection;

namespace NFS.Persistence.DAL.Proposal
{
    /// <summary>
    /// The proposal control panel's applications (view CAPPROPOSALCPLOOKUP) as contract objects.
    /// </summary>
    public class CapproposalcplookupPO : DataAccessObject
    {
        public CapproposalcplookupPO(UserInfo user) : base(user)
        {
        }

        /// <summary>
        /// The applications matching the options that are set, under the user rule of
        /// ProposalCPSearchOpts.
        /// </summary>
        public GenericCollection<Capproposalcplookup> ReadDynamicQuery(ProposalCPSearchOpts options, bool isAuthorizedUser)
        {
            Hashtable filter = new Hashtable();
            Add(filter, "APPLICATION_NUMBER", options.ApplicationNumber);
            Add(filter, "STATUS_CODE", options.StatusCode);
            Add(filter, "VEHICLE_TYPE_CDE", options.VehicleType);
            Add(filter, "PRODUCT_TYPE", options.ProductType);
            // Example: a given user name always adds USER_NAME; with no name, an authorized caller
            // leaves it out, while an unauthorized one still gets USER_NAME, bound to null.
            if (options.UserName != null || !isAuthorizedUser)
            {
                filter.Add("USER_NAME", options.UserName);
            }
            return Read<Capproposalcplookup, GenericCollection<Capproposalcplookup>>(filter);
        }

        /// <summary>
        /// Leaving null options out keeps an unset option from becoming a column condition.
        /// </summary>
        private static void Add(Hashtable filter, string column, object value)
        {
            if (value != null)
            {
                filter.Add(column, value);
            }
        }
    }
}
