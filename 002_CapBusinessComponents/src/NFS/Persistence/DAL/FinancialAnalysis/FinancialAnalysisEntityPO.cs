using System.Collections;
using CAP.Business.Contracts;
using CAP.Business.Contracts.FinancialAnalysis;
using Cap.Persistence.Components.FinancialAnalysis;
using NetSol.Core.Entities.Collection;

namespace NFS.Persistence.DAL.FinancialAnalysis
{
    /// <summary>
    /// The financial-analysis worksheet and its overview (view FAOVERVIEWENTITY) as contract
    /// objects.
    /// </summary>
    public class FinancialAnalysisEntityPO : DataAccessObject
    {
        public FinancialAnalysisEntityPO(UserInfo user) : base(user)
        {
        }

        /// <summary>
        /// The worksheet whose lists hold the rows matching the filter; none when it has no
        /// FINANCIAL_ANALYSIS row.
        /// </summary>
        public GenericCollection<FinancialAnalysisEntity> Read(Hashtable filter)
        {
            return ReadEntity<FinancialAnalysisEntity, GenericCollection<FinancialAnalysisEntity>>(filter, entity => entity.Financial_Analysis);
        }

        public GenericCollection<FAOverviewEntity> ReadFAOverview(Hashtable filter)
        {
            return Read<FAOverviewEntity, GenericCollection<FAOverviewEntity>>(filter);
        }

        /// <summary>
        /// Inserts each item of each list of the entity into the table named after its class, then
        /// records the decision like FinancialAnalysisPO; the recommendation only when it differs
        /// from the old one.
        /// </summary>
        public bool Insert(FinancialAnalysisEntity entity, string userID, long requestId, long timeSpent, string oldApprovedStatus, string oldRecommendationStatus, string recommendReqCode, string approveReqCode, string existingStatusCode)
        {
            WriteEntity(entity, false);
            Financial_Analysis worksheet = entity.Financial_Analysis[0];
            return FinancialAnalysisPO.SaveDecision(worksheet.APPLICATION_NUMBER, userID, requestId, timeSpent, approveReqCode, recommendReqCode, worksheet.RECOMMENDATION_STATUS != oldRecommendationStatus);
        }
    }
}
