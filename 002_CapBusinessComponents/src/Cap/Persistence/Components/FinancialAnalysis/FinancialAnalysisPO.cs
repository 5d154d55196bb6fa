using System;
using System.Data;

namespace Cap.Persistence.Components.FinancialAnalysis
{
    /// <summary>
    /// The financial-analysis worksheet of an application (Financial_Analysis) and its sections,
    /// the exposure found for its applicants, its overview data and the decision's bookkeeping on
    /// the application and its workflow request. Each DataSet table is named after its database
    /// table.
    /// </summary>
    public class FinancialAnalysisPO : PersistenceObject
    {
        /// <summary>
        /// The tables that the worksheet saves.
        /// </summary>
        private static readonly string[] Worksheet = { "Financial_Analysis", "APPROVAL_CONDITION", "Applicant_Financials", "APPLICATION_FINANCIALRATIOS", "FA_CASHFLOW", "FA_COMMENTS_HISTORY",
            "FA_PAYMENT_CAPACITY", "FA_CAPACITY_CODE", "FA_INCOME_RENTAL_DETAIL", "FA_CASHFLOW_COMMENTS", "FA_DIRECTOR", "FA_OTHER_COMPANY_HISTORY", "FA_PHONEFAX_VERIFICATION", "FA_SECURITY_OFFER" };

        private const DataViewRowState Changes = DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted;

        #region Worksheet

        public void Read(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            ReadSection(applicationNumber, ds, "Financial_Analysis");
        }

        /// <summary>
        /// Writes the added rows of the worksheet.
        /// </summary>
        public void Insert(DataSet ds, IDbConnection connection, IDbTransaction tx)
        {
            SaveWorksheet(ds, DataViewRowState.Added);
        }

        /// <summary>
        /// Writes the added, changed and deleted rows of the worksheet.
        /// </summary>
        public void Update(DataSet ds, IDbConnection connection, IDbTransaction tx)
        {
            SaveWorksheet(ds, Changes);
        }

        /// <summary>
        /// Writes the added rows and records the decision with the recommendation.
        /// </summary>
        public bool Insert(DataSet ds, string userID, long requestId, long timeSpent, string approveReqCode, string recommendReqCode, IDbConnection connection, IDbTransaction tx)
        {
            SaveWorksheet(ds, DataViewRowState.Added);
            return SaveDecision((string)ds.Tables["Financial_Analysis"].Rows[0]["APPLICATION_NUMBER"], userID, requestId, timeSpent, approveReqCode, recommendReqCode, true);
        }

        /// <summary>
        /// Writes the changes and records the decision; the recommendation only when it is revised.
        /// </summary>
        public bool Update(DataSet ds, string userID, long requestId, long timeSpent, string approveReqCode, string recommendReqCode, IDbConnection connection, IDbTransaction tx, bool reviseRecommendation)
        {
            SaveWorksheet(ds, Changes);
            return SaveDecision((string)ds.Tables["Financial_Analysis"].Rows[0]["APPLICATION_NUMBER"], userID, requestId, timeSpent, approveReqCode, recommendReqCode, reviseRecommendation);
        }

        /// <summary>
        /// Stores the running work time and the approval request code (an empty code keeps the
        /// stored one) on the application, with the recommendation code, user and time when asked,
        /// and who worked the workflow request and how long; false when there is no such application.
        /// </summary>
        internal static bool SaveDecision(string applicationNumber, string userID, long requestId, long timeSpent, string approveReqCode, string recommendReqCode, bool saveRecommendation)
        {
            bool saved = Execute("update application set work_time = @p2, req_sts_cde = coalesce(nullif(@p3, ''), req_sts_cde)" + (saveRecommendation ? ", rcmd_sts_cde = nullif(@p4, ''), rcmd_user = @p1, rcmd_dte = now()" : "") + " where application_number = @p0",
                applicationNumber, userID, timeSpent, approveReqCode, recommendReqCode) > 0;
            Execute("update workflow_request set processed_by = @p1, time_spent = @p2 where request_id = @p0", requestId, userID, timeSpent);
            return saved;
        }

        /// <summary>
        /// 0 when the status change is allowed; 1 when the new recommendation is no recommendation
        /// status, 2 when the new approval is no approval status, 3 when the application already has
        /// a financial analysis of another type.
        /// </summary>
        public int ValidateINS(string applicationNumber, string newRecommendationStatus, string newApprovalStatus, string faType, IDbTransaction tx)
        {
            return Convert.ToInt32(Scalar("select case when @p1 <> '' and not exists (select 1 from status_codes where application_status_code = @p1 and status_code_type = 'RECOMMENDATION_STATUS') then 1"
                + " when @p2 <> '' and not exists (select 1 from status_codes where application_status_code = @p2 and status_code_type = 'APPROVED_STATUS') then 2"
                + " when exists (select 1 from financial_analysis where application_number = @p0 and fa_type <> @p3) then 3 else 0 end",
                applicationNumber, newRecommendationStatus, newApprovalStatus, faType));
        }

        /// <summary>
        /// 1 when the user made the application's recommendation, so an approval by the same user
        /// would be a single decision; otherwise 0.
        /// </summary>
        public int GetSingleDecisionConditionStatus(string applicationNumber, string userId)
        {
            return Convert.ToInt32(Scalar("select count(*) from application where application_number = @p0 and rcmd_user = @p1", applicationNumber, userId));
        }

        #endregion

        #region Sections

        public void ReadApprovalCondition(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            ReadSection(applicationNumber, ds, "APPROVAL_CONDITION");
        }

        public void ReadApplicantFinancials(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            ReadSection(applicationNumber, ds, "Applicant_Financials");
        }

        public void ReadApplicationFinancialRatios(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            ReadSection(applicationNumber, ds, "APPLICATION_FINANCIALRATIOS");
        }

        public void ReadCashflow(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            ReadSection(applicationNumber, ds, "FA_CASHFLOW");
        }

        public void ReadCommentsHistory(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            ReadSection(applicationNumber, ds, "FA_COMMENTS_HISTORY");
        }

        public void ReadPaymentCapacity(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            ReadSection(applicationNumber, ds, "FA_PAYMENT_CAPACITY");
        }

        public void ReadCapacityCodes(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            ReadSection(applicationNumber, ds, "FA_CAPACITY_CODE");
        }

        public void ReadIncomeRentalDetail(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            ReadSection(applicationNumber, ds, "FA_INCOME_RENTAL_DETAIL");
        }

        public void ReadCashflowComments(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            ReadSection(applicationNumber, ds, "FA_CASHFLOW_COMMENTS");
        }

        public void ReadDirectorInformation(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            ReadSection(applicationNumber, ds, "FA_DIRECTOR");
        }

        public void ReadOtherCompanyHistory(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            ReadSection(applicationNumber, ds, "FA_OTHER_COMPANY_HISTORY");
        }

        public void ReadPhoneFaxVerification(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            ReadSection(applicationNumber, ds, "FA_PHONEFAX_VERIFICATION");
        }

        public void ReadSecurityOffer(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            ReadSection(applicationNumber, ds, "FA_SECURITY_OFFER");
        }

        /// <summary>
        /// Writes the added, changed and deleted cash-flow rows.
        /// </summary>
        public void UpdateCashflow(DataSet ds, IDbConnection connection, IDbTransaction tx)
        {
            Save(ds, "FA_CASHFLOW", Changes);
        }

        /// <summary>
        /// Writes the changes of the payment capacity and the capacity codes.
        /// </summary>
        public void UpdateCapacity(DataSet ds, IDbConnection connection, IDbTransaction tx)
        {
            Save(ds, "FA_PAYMENT_CAPACITY", Changes);
            Save(ds, "FA_CAPACITY_CODE", Changes);
        }

        public void UpdateApplicantFinancials(DataSet ds, IDbConnection connection, IDbTransaction tx)
        {
            Save(ds, "Applicant_Financials", Changes);
        }

        public void UpdateApprovalCondition(DataSet ds, IDbConnection connection, IDbTransaction tx)
        {
            Save(ds, "APPROVAL_CONDITION", Changes);
        }

        #endregion

        #region Exposure

        public void ReadApplicantBlacklist(string applicationNumber, string searchModuleInd, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "APPLICANT_BLACKLIST", "select * from applicant_blacklist where application_number = @p0 and search_module_ind = @p1 order by identification_code, line_nbr", applicationNumber, searchModuleInd);
        }

        public void ReadCAPExposure(string applicationNumber, string exposureTypeInd, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "CAPEXPOSURE", "select * from capexposure where application_number = @p0 and exp_type_ind = @p1 order by identification_code, line_nbr", applicationNumber, exposureTypeInd);
        }

        public void ReadCMSExposure(string applicationNumber, string exposureTypeInd, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "CMSEXPOSURE", "select * from cmsexposure where application_number = @p0 and exp_type_ind = @p1 order by identification_code, line_nbr", applicationNumber, exposureTypeInd);
        }

        /// <summary>
        /// The net financed amount of the other applications in which the applicants are exposed.
        /// </summary>
        public decimal getTotalExposure(string applicationNumber)
        {
            return Convert.ToDecimal(Scalar("select coalesce(sum(net_financed_amt), 0) from capexposure where application_number = @p0 and is_exposed_ind = 'T'", applicationNumber));
        }

        #endregion

        #region Overview

        public DataSet ReadPointScoreDataFA(string applicationNumber, IDbTransaction tx)
        {
            DataSet ds = new DataSet();
            Fill(ds, "PointScore", "select * from point_score where application_number = @p0 order by seq_no, model_type", applicationNumber);
            return ds;
        }

        /// <summary>
        /// The application with the descriptions of its status and of the worksheet's
        /// recommendation and approval.
        /// </summary>
        public DataSet GetFABasicInfoDesc(string applicationNumber, IDbTransaction tx)
        {
            DataSet ds = new DataSet();
            Fill(ds, "BasicInfo", "select a.application_number, a.status_code, s.description as status_dsc, f.fa_type, r.description as recommendation_dsc, p.description as approved_dsc"
                + " from application a left join status_codes s on s.application_status_code = a.status_code left join financial_analysis f on f.application_number = a.application_number"
                + " left join status_codes r on r.application_status_code = f.recommendation_status left join status_codes p on p.application_status_code = f.approved_status where a.application_number = @p0",
                applicationNumber);
            return ds;
        }

        #endregion

        private static void ReadSection(string applicationNumber, DataSet ds, string table)
        {
            Fill(ds, table, "select * from " + table + " where application_number = @p0", applicationNumber);
        }

        private static void SaveWorksheet(DataSet ds, DataViewRowState states)
        {
            foreach (string table in Worksheet)
            {
                Save(ds, table, states);
            }
        }
    }
}
