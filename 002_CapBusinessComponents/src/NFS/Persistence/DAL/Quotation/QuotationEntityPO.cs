using System.Collections;
using CAP.Business.Contracts;
using CAP.Business.Contracts.Quotation;
using SolvaBex.Core.Entities.Collection;

namespace NFS.Persistence.DAL.Quotation
{
    /// <summary>
    /// A quotation as contract objects, each list read from and written to the table of its item class.
    /// </summary>
    public class QuotationEntityPO : DataAccessObject
    {
        public QuotationEntityPO(UserInfo user) : base(user)
        {
        }

        /// <summary>
        /// The quotation whose lists hold the rows matching the filter; none when it has no
        /// QUOTATION_HEADER row.
        /// </summary>
        public GenericCollection<QuotationEntity> Read(Hashtable filter)
        {
            return ReadEntity<QuotationEntity, GenericCollection<QuotationEntity>>(filter, entity => entity.QUOTATION_HEADER);
        }

        public void InsertEntity(QuotationEntity entity)
        {
            WriteEntity(entity, false);
        }

        /// <summary>
        /// Writes the items, replacing the stored rows of the same keys.
        /// </summary>
        public void UpdateEntity(QuotationEntity entity)
        {
            WriteEntity(entity, true);
        }
    }
}
