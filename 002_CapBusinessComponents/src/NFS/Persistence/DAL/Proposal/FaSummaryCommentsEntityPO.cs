/*
 * Reads summary comments from the GETFASUMMARYCOMMENTSENTITY view by column values.
 */
using System.Collections;
using Cap.Business.Contracts.FinancialAnalysis;
using CAP.Business.Contracts;
using NetSol.Core.Entities.Collection;

namespace NFS.Persistence.DAL.Proposal
{
    /// <summary>
    /// The summary comments of financial analyses (view GETFASUMMARYCOMMENTSENTITY).
    /// </summary>
    public class FaSummaryCommentsEntityPO : DataAccessObject
    {
        public FaSummaryCommentsEntityPO(UserInfo user) : base(user)
        {
        }

        public GenericCollection<GetFASummaryCommentsEntity> ReadFASummaryComments(Hashtable filter)
        {
            // The view is named after the class GetFASummaryCommentsEntity, and a property marked
            // [XmlElement] takes its column from that attribute instead of from its own name.
            return Read<GetFASummaryCommentsEntity, GenericCollection<GetFASummaryCommentsEntity>>(filter);
        }
    }
}
