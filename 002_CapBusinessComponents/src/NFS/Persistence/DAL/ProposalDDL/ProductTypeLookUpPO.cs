/*
 * Reads ProductTypeLookUp rows that match the filter, each key ANDed as an equality condition.
 */
using System.Collections;
using CAP.Business.Contracts.ProposalDDL;
using CAP.Business.Contracts;
using NetSol.Core.Entities.Collection;

namespace NFS.Persistence.DAL.ProposalDDL
{
    /// <summary>
    /// The financial products of the dealers (view PRODUCTTYPELOOKUP).
    /// </summary>
    public class ProductTypeLookUpPO : DataAccessObject
    {
        public ProductTypeLookUpPO(UserInfo user) : base(user)
        {
        }

        public GenericCollection<ProductTypeLookUp> Read(Hashtable filter)
        {
            // Column names match properties without regard to case, because the base reads them
            // through a DataTable.
            return Read<ProductTypeLookUp, GenericCollection<ProductTypeLookUp>>(filter);
        }
    }
}
