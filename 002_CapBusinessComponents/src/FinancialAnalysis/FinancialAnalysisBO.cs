/*
 * Business-layer wrapper around the financial analysis persistence classes. Most public methods
 * pass an application number and an entity's DataSet, or a typed entity, to a persistence
 * component. Any exception goes to ExceptionHandler under the "BusinessPolicy" policy. The
 * constructor stores one FinancialAnalysisPO in the inherited PO member, and the read and update
 * methods cast PO back to that type; the lookup methods instead create a component per call and
 * dispose it in a finally block. The save path is Insert, InsertGEN and Update: add configured
 * work time, turn the recommendation and approval statuses into request status codes through
 * StatusCodeEntity, stamp the application number onto the entity, then persist.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using System.Xml.Serialization;
using System.Reflection;

using Cap.Exceptions;
using CAP.Business.Contracts.FinancialAnalysis;
using Cap.Infrastructure.Entities;
using Cap.Infrastructure.Entities.StatusCode;
using Cap.Infrastructure.Entities.FinancialAnalysis;
using Cap.Persistence.Components.FinancialAnalysis;
using Cap.Persistence.Components.ConfigParameters;

namespace Cap.Business.Components.FinancialAnalysis
{
    /// <summary>
    /// Implements IDisposable with a finalizer. Dispose should be called when the instance is
    /// finished with, because the FinancialAnalysisPO in PO lives as long as the object.
    /// </summary>
    public class FinancialAnalysisBO : BusinessObject, IDisposable
    {
        /// <summary>
        /// Every method that casts PO depends on this instance. After Dispose sets PO to null,
        /// those methods can no longer reach persistence.
        /// </summary>
        public FinancialAnalysisBO()
        {
            PO = new FinancialAnalysisPO();
        }
        /// <summary>
        /// Disposed and cleared by Dispose(bool) when non-null.
        /// </summary>
        private Cap.Business.Components.WorkQueue.WorkQueueProcessBO workQueueProcessBO;

        /// <summary>
        /// GetAllDDLs, GetAllEnums, GetStatus and GetApplicationStatusCode assign these instance
        /// fields for the length of one call and null them in finally. Two of those methods running
        /// at once on one instance would therefore overwrite each other's field.
        /// </summary>
        private FinancialAnalysisDDLPO objFADDLPO = null;
        private FinancialAnalysisEnumPO objFAENUMPO = null;
        private FinancialAnalysisStatusPO objFinancialAnalysisStatusPO = null;
        /// <summary>
        /// Dispose(bool) releases this field when it is non-null. The work-time lookups in Insert,
        /// InsertGEN and Update each construct their own ConfigParametersPO instead.
        /// </summary>
        private Cap.Persistence.Components.ConfigParameters.ConfigParametersPO configPO;
        private FinancialAnalysisApprovalConditionPO ApprovalConditionPO = null;

        public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis Read(String applicationNumber)
        {
            // Starts from a new, empty entity and lets the persistence read fill its DataSource.
            // If the read throws and the handler returns, the caller gets this unfilled entity
            // rather than null.
            Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data = new Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis();
            try
            {
                ((FinancialAnalysisPO)PO).Read(applicationNumber, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return data;
        }
        /// <summary>
        /// Fills the caller's entity in place and returns the same instance. Several Read* methods
        /// can therefore load their tables into one shared DataSet one after another.
        /// </summary>
        public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis ReadSecurityOffer(String applicationNumber, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            try
            {
                ((FinancialAnalysisPO)PO).ReadSecurityOffer(applicationNumber, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return data;
        }
        public int GetSingleDecisionConditionStatus(string applicationNumber, string UserId)
        {
            // Starts at 0, so 0 is what the caller receives when the lookup throws and the handler
            // returns.
            int singleDecisionConditionStatus = 0;

            try
            {
                // Uses a new FinancialAnalysisPO rather than the shared PO.
                FinancialAnalysisPO financialAnalysisPO = new FinancialAnalysisPO();

                singleDecisionConditionStatus = financialAnalysisPO.GetSingleDecisionConditionStatus(applicationNumber, UserId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return singleDecisionConditionStatus;
        }

        /// <summary>
        /// Only the first table of the DataSet returned by the persistence call is handed back; any
        /// further tables are dropped.
        /// </summary>
        public DataTable ReadPointScoreDataFA(string applicationNumber)
        {
            DataSet dsFAPointScore = null;
            try
            {
                dsFAPointScore = ((FinancialAnalysisPO)PO).ReadPointScoreDataFA(applicationNumber, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return dsFAPointScore.Tables[0];
        }

        /// <summary>
        /// Like ReadPointScoreDataFA, this returns only Tables[0] of the persistence result.
        /// </summary>
        public DataTable GetFABasicInfoDesc(string applicationNumber)
        {
            DataSet dsFA = null;
            try
            {
                dsFA = ((FinancialAnalysisPO)PO).GetFABasicInfoDesc(applicationNumber, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return dsFA.Tables[0];
        }

        /// <summary>
        /// Plain save of the entity's DataSet. Unlike the overload below, it does no work-time
        /// adjustment, status-code translation or application-number stamping.
        /// </summary>
        public void Insert(Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis objFinancialAnalysis)
        {
            try
            {
                ((FinancialAnalysisPO)PO).Insert(objFinancialAnalysis.DataSource, null, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }
        /// <summary>
        /// Save path for a DataSet-backed entity. It returns the persistence layer's result, or
        /// false if any step throws before or during the insert.
        /// </summary>
        public bool Insert(Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis financialAnalysis, string applicationId, long requestId, string teamLead, string userID, long timeSpent)
        {
            bool inserted = false;
            try
            {
                // Adds the configured work time for this application to the caller's value. For
                // example, 15 passed in with a configured 30 sends 45 to persistence.
                timeSpent = timeSpent + (new ConfigParametersPO()).GetWorkTime(applicationId, null);

                string recommendationStatus = string.Empty;
                String approvedStatus = string.Empty;

                // Reads row 0 of the Financial_Analysis table with DataRowVersion.Current, so
                // edits not yet accepted are the ones used. The table must exist and have a row,
                // or the indexer throws into the catch. ToString turns DBNull into an empty string
                // before Trim.
                recommendationStatus = financialAnalysis.DataSource.Tables["Financial_Analysis"].Rows[0]["RECOMMENDATION_STATUS", DataRowVersion.Current].ToString().Trim();
                approvedStatus = financialAnalysis.DataSource.Tables["Financial_Analysis"].Rows[0]["APPROVED_STATUS", DataRowVersion.Current].ToString().Trim();

                // Both statuses go through the same StatusCodeEntity singleton lookup. The
                // persistence Insert below takes the approval code before the recommendation code.
                string getApproveStatus = StatusCodeEntity.GetStatusCodeEntity().GetRequestStatusCode(approvedStatus);
                string getRecommendationStatus = StatusCodeEntity.GetStatusCodeEntity().GetRequestStatusCode(recommendationStatus);
                // Runs after the statuses are read and before the insert, so the saved non-deleted
                // rows carry applicationId. Its bool result is not checked: an empty applicationId
                // leaves the rows as they were and the insert still runs.
                SetApplicationIDInEntity(applicationId, financialAnalysis);
                inserted = ((FinancialAnalysisPO)PO).Insert(financialAnalysis.DataSource, userID, requestId, timeSpent, getApproveStatus, getRecommendationStatus, null, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return inserted;
        }

        /// <summary>
        /// Delegates to a new FinancialAnalysisPO. The initial -1 is returned when that call throws
        /// and the handler returns.
        /// </summary>
        public int ValidateINS(string appNo, string new_rec_status, string new_approval_status, string FA_TYPE)
        {
            FinancialAnalysisPO objFinancialAnalysisPO = new FinancialAnalysisPO();
            int result = -1;

            try
            {

                result = objFinancialAnalysisPO.ValidateINS(appNo, new_rec_status, new_approval_status, FA_TYPE, null);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return result;
        }

        /// <summary>
        /// Typed-entity version of the save path. Statuses come from properties of the first
        /// Financial_Analysis element rather than DataRow columns. The old approved and
        /// recommendation statuses and existingStatusCode are passed to persistence unchanged.
        /// </summary>
        public bool InsertGEN(FinancialAnalysisEntity financialAnalysis, string applicationId, long requestId, string teamLead, string userID, long timeSpent, string oldCurrentApprovedStatus, string oldCurrentRecommendationStatus, string existingStatusCode)
        {
            bool inserted = false;
            try
            {
                timeSpent = timeSpent + (new ConfigParametersPO()).GetWorkTime(applicationId, null);

                string recommendationStatus = string.Empty;
                String approvedStatus = string.Empty;

                // Trim throws NullReferenceException when RECOMMENDATION_STATUS is null. Control
                // then goes to the catch and inserted stays false; the same holds for
                // APPROVED_STATUS below.
                recommendationStatus = financialAnalysis.Financial_Analysis[0].RECOMMENDATION_STATUS.Trim();
                string getRecommendationStatus = StatusCodeEntity.GetStatusCodeEntity().GetRequestStatusCode(recommendationStatus);

                approvedStatus = financialAnalysis.Financial_Analysis[0].APPROVED_STATUS.Trim();
                string getApproveStatus = StatusCodeEntity.GetStatusCodeEntity().GetRequestStatusCode(approvedStatus);

                // Resolves to the public reflection-based overload because the argument is a
                // FinancialAnalysisEntity.
                SetApplicationIDInEntity(applicationId, financialAnalysis);
                // A separate persistence object from NFS.Persistence.DAL is built with a null
                // argument for each save; the shared PO is not used here.
                NFS.Persistence.DAL.FinancialAnalysis.FinancialAnalysisEntityPO financialAnalysisEntityPO = new NFS.Persistence.DAL.FinancialAnalysis.FinancialAnalysisEntityPO(null);
                // Here the recommendation code comes before the approval code, the reverse of the
                // order in the DataSet-based Insert and Update.
                inserted = financialAnalysisEntityPO.Insert(financialAnalysis, userID, requestId, timeSpent, oldCurrentApprovedStatus, oldCurrentRecommendationStatus, getRecommendationStatus, getApproveStatus, existingStatusCode);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return inserted;
        }
        /// <summary>
        /// Follows the same steps as the DataSet-based Insert but calls Update.
        /// reviseRecommendation is forwarded as the last argument.
        /// </summary>
        public bool Update(Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis financialAnalysis, string applicationId, long requestId, string teamLead, string userID, long timeSpent, bool reviseRecommendation)
        {
            bool updated = false;
            try
            {
                // Same work-time adjustment as Insert: configured time is added to the caller's
                // timeSpent.
                timeSpent = timeSpent + (new ConfigParametersPO()).GetWorkTime(applicationId, null);

                String recommendationStatus = string.Empty;
                String approvedStatus = string.Empty;

                // Same row-0 Current-version reads as Insert, with the same requirement that the
                // Financial_Analysis table has at least one row.
                recommendationStatus = financialAnalysis.DataSource.Tables["Financial_Analysis"].Rows[0]["RECOMMENDATION_STATUS", DataRowVersion.Current].ToString().Trim();
                approvedStatus = financialAnalysis.DataSource.Tables["Financial_Analysis"].Rows[0]["APPROVED_STATUS", DataRowVersion.Current].ToString().Trim();

                string getApproveStatus = StatusCodeEntity.GetStatusCodeEntity().GetRequestStatusCode(approvedStatus);
                string getRecommendationStatus = StatusCodeEntity.GetStatusCodeEntity().GetRequestStatusCode(recommendationStatus);
                SetApplicationIDInEntity(applicationId, financialAnalysis);
                updated = ((FinancialAnalysisPO)PO).Update(financialAnalysis.DataSource, userID, requestId, timeSpent, getApproveStatus, getRecommendationStatus, null, null, reviseRecommendation);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return updated;
        }
        /// <summary>
        /// Plain DataSet update, with none of the status, work-time or application-number handling
        /// of the overload above.
        /// </summary>
        public void Update(Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis objFinancialAnalysis)
        {
            try
            {
                ((FinancialAnalysisPO)PO).Update(objFinancialAnalysis.DataSource, null, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }
        /// <summary>
        /// Fills a new FinancialAnalysisDDL's DataSet. The finally block disposes and nulls the
        /// field, so it is null again after every call, whether or not the read succeeded.
        /// </summary>
        public FinancialAnalysisDDL GetAllDDLs()
        {
            FinancialAnalysisDDL objFADDL = new FinancialAnalysisDDL();
            // Constructed before the try, so a failure here reaches the caller directly instead of
            // going to ExceptionHandler.
            objFADDLPO = new FinancialAnalysisDDLPO();
            try
            {
                objFADDLPO.GetAllDDLs(objFADDL.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                objFADDLPO.Dispose();
                objFADDLPO = null;
            }
            return objFADDL;
        }

        public FinancialAnalysisENUMS GetAllEnums()
        {
            // Same per-call create, fill, dispose and null pattern as GetAllDDLs. Here too the
            // construction sits outside the try.
            objFAENUMPO = new FinancialAnalysisEnumPO();
            FinancialAnalysisENUMS objFAEnum = new FinancialAnalysisENUMS();
            try
            {
                objFAENUMPO.GetAllEnums(objFAEnum.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                objFAENUMPO.Dispose();
                objFAENUMPO = null;
            }
            return objFAEnum;
        }

        /// <summary>
        /// Writes the status data into the caller's entity DataSet. The ref parameter lets the
        /// method replace the reference, but only financialAnalysis.DataSource is written to.
        /// </summary>
        public void GetStatus(string recommendationApprovalCode, ref Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis financialAnalysis)
        {
            objFinancialAnalysisStatusPO = new FinancialAnalysisStatusPO();
            try
            {
                objFinancialAnalysisStatusPO.Read(recommendationApprovalCode, financialAnalysis.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                objFinancialAnalysisStatusPO.Dispose();
                objFinancialAnalysisStatusPO = null;

            }
        }
        /// <summary>
        /// Maps a request status code to an application status code through the approval-condition
        /// component. Returns the empty string it starts with if the lookup throws and the handler
        /// returns.
        /// </summary>
        public string GetApplicationStatusCode(string pStrRequestStatusCode)
        {
            string pStrApplicationStatusCode = string.Empty;
            ApprovalConditionPO = new FinancialAnalysisApprovalConditionPO();
            try
            {
                pStrApplicationStatusCode = ApprovalConditionPO.GetApplicationStatusCode(pStrRequestStatusCode, null, null);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                ApprovalConditionPO.Dispose();
                ApprovalConditionPO = null;

            }
            return pStrApplicationStatusCode;
        }
        /// <summary>
        /// Uses reflection to set propertyName to value on every element of every non-null generic
        /// property of obj; properties of non-generic type are skipped. If an element lacks the
        /// property, GetProperty returns null and the SetValue call throws, which stops the loop
        /// part way through. A generic property whose value is not IEnumerable throws
        /// InvalidCastException at the cast.
        /// </summary>
        public static void SetValue(object obj, string propertyName, string value)
        {
            foreach (var prop in obj.GetType().GetProperties())
            {
                if (prop.PropertyType.IsGenericType)
                {
                    object propertyValue = obj.GetType().GetProperty(prop.Name).GetValue(obj, null);
                    // A null collection is simply skipped, so an unset list causes no error.
                    if (propertyValue != null)
                    {
                        foreach (var elem in (System.Collections.IEnumerable)propertyValue)
                        {
                            // The lookup ignores case, so "APPLICATION_NUMBER" also matches
                            // Application_Number. For example, a list property holding three rows
                            // gets the value written on all three.
                            elem.GetType()
                                .GetProperty(propertyName, System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                                .SetValue(elem, value, null);
                        }
                    }


                }
            }
        }
        /// <summary>
        /// Returns false only when appNo is exactly the empty string. A whitespace-only or null
        /// appNo passes the check and is written to every element. Also returns true when SetValue
        /// throws and the handler returns, so true does not prove every element was updated.
        /// </summary>
        public bool SetApplicationIDInEntity(String appNo, CAP.Business.Contracts.FinancialAnalysis.FinancialAnalysisEntity objFinancialAnalysis)
        {
            try
            {
                if (appNo != "")
                {
                    SetValue(objFinancialAnalysis, "APPLICATION_NUMBER", appNo);
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return true;
        }
        /// <summary>
        /// DataSet version: in every table that has an APPLICATION_NUMBER column, appNo is written
        /// into each non-deleted row whose value is DBNull or differs from appNo after trimming
        /// both.
        /// </summary>
        private bool SetApplicationIDInEntity(string appNo, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis objFinancialAnalysis)
        {
            try
            {
                if (appNo != "")
                {
                    foreach (DataTable dt in objFinancialAnalysis.DataSource.Tables)
                    {
                        // Stamp the application number on every row that is not deleted
                        if (dt.Columns.Contains("APPLICATION_NUMBER"))
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                // Deleted rows are skipped, because reading their Current version
                                // throws DeletedRowInaccessibleException.
                                if (dr.RowState != DataRowState.Deleted)
                                {
                                    // The cast to String below requires the column to hold
                                    // strings.
                                    if (dr["APPLICATION_NUMBER"] != System.DBNull.Value)
                                    {
                                        // A row holding " A1 " with appNo "A1" compares equal
                                        // after trimming and is left alone, so this step does not
                                        // mark that row Modified.
                                        if (((String)dr["APPLICATION_NUMBER"]).Trim() != appNo.Trim())
                                        {
                                            dr["APPLICATION_NUMBER"] = appNo;
                                        }
                                    }
                                    else
                                    {
                                        // DBNull values are always replaced with appNo.
                                        dr["APPLICATION_NUMBER"] = appNo;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return true;
        }

        /// <summary>
        /// Uses a per-call overview component that is disposed in finally. If the read throws and
        /// the handler returns, the empty DataTable created up front is returned rather than null.
        /// </summary>
        public DataTable ReadFAIndividualCompanyAppInfo(string applicationNumber)
        {
            FinancialAnalysisOverviewPO objFAOverviewPO = new FinancialAnalysisOverviewPO();
            DataTable dt = new DataTable();

            try
            {
                dt = objFAOverviewPO.ReadFAIndividualCompanyAppInfo(applicationNumber, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                objFAOverviewPO.Dispose();
                objFAOverviewPO = null;
            }
            return dt;
        }

        /// <summary>
        /// Same per-call overview-component pattern as ReadFAIndividualCompanyAppInfo, including
        /// the empty-table fallback.
        /// </summary>
        public DataTable ReadFA_AssetInfo(string applicationNumber)
        {
            FinancialAnalysisOverviewPO objFAOverviewPO = new FinancialAnalysisOverviewPO();
            DataTable dt = new DataTable();

            try
            {
                dt = objFAOverviewPO.ReadFA_AssetInfo(applicationNumber, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                objFAOverviewPO.Dispose();
                objFAOverviewPO = null;
            }
            return dt;
        }

        /// <summary>
        /// Same pattern again; the application number is forwarded unchanged.
        /// </summary>
        public DataTable ReadFA_PVFIComments(string strApplicationNumber)
        {
            FinancialAnalysisOverviewPO objFAOverviewPO = new FinancialAnalysisOverviewPO();
            DataTable dt = new DataTable();

            try
            {
                dt = objFAOverviewPO.ReadFA_PVFIComments(strApplicationNumber, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                objFAOverviewPO.Dispose();
                objFAOverviewPO = null;
            }
            return dt;
        }

        /// <summary>
        /// Same in-place pattern as ReadSecurityOffer: fills data.DataSource through the shared PO
        /// and returns the same instance.
        /// </summary>
        public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis ReadApprovalCondition(String applicationNumber, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            try
            {
                ((FinancialAnalysisPO)PO).ReadApprovalCondition(applicationNumber, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return data;
        }

        /// <summary>
        /// UpdateApplicantFinancials below writes this entity's DataSet back through the same PO.
        /// </summary>
        public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis ReadApplicantFinancials(String applicationNumber, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            try
            {
                ((FinancialAnalysisPO)PO).ReadApplicantFinancials(applicationNumber, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return data;
        }

        public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis ReadApplicationFinancialRatios(String applicationNumber, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            try
            {
                ((FinancialAnalysisPO)PO).ReadApplicationFinancialRatios(applicationNumber, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return data;
        }

        /// <summary>
        /// UpdateCashflow below persists the entity's DataSet through PO.
        /// </summary>
        public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis ReadCashflow(String applicationNumber, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            try
            {
                ((FinancialAnalysisPO)PO).ReadCashflow(applicationNumber, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return data;
        }

        public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis ReadCommentsHistory(String applicationNumber, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            try
            {
                ((FinancialAnalysisPO)PO).ReadCommentsHistory(applicationNumber, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return data;
        }

        public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis ReadPaymentCapacity(String applicationNumber, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            try
            {
                ((FinancialAnalysisPO)PO).ReadPaymentCapacity(applicationNumber, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return data;
        }

        /// <summary>
        /// Like the other in-place reads, this returns data even when the read failed and the
        /// handler returned.
        /// </summary>
        public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis ReadCapacityCodes(String applicationNumber, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            try
            {
                ((FinancialAnalysisPO)PO).ReadCapacityCodes(applicationNumber, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return data;
        }

        public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis ReadIncomeRentalDetail(String applicationNumber, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            try
            {
                ((FinancialAnalysisPO)PO).ReadIncomeRentalDetail(applicationNumber, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return data;
        }

        public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis ReadCashflowComments(String applicationNumber, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            try
            {
                ((FinancialAnalysisPO)PO).ReadCashflowComments(applicationNumber, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return data;
        }

        public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis ReadDirectorInformation(String applicationNumber, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            try
            {
                ((FinancialAnalysisPO)PO).ReadDirectorInformation(applicationNumber, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return data;
        }

        /// <summary>
        /// The Update* methods pass the whole DataSet with two null arguments and return void. A
        /// handled failure therefore shows up only through ExceptionHandler.
        /// </summary>
        public void UpdateCashflow(Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis objFinancialAnalysis)
        {
            try
            {
                ((FinancialAnalysisPO)PO).UpdateCashflow(objFinancialAnalysis.DataSource, null, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Persists the entity's DataSet through PO with the same two null arguments.
        /// </summary>
        public void UpdateCapacity(Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis objFinancialAnalysis)
        {
            try
            {
                ((FinancialAnalysisPO)PO).UpdateCapacity(objFinancialAnalysis.DataSource, null, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        public void UpdateApplicantFinancials(Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis objFinancialAnalysis)
        {
            try
            {
                ((FinancialAnalysisPO)PO).UpdateApplicantFinancials(objFinancialAnalysis.DataSource, null, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Persists the entity's DataSet through PO, as the other Update* methods do.
        /// </summary>
        public void UpdateApprovalCondition(Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis objFinancialAnalysis)
        {
            try
            {
                ((FinancialAnalysisPO)PO).UpdateApprovalCondition(objFinancialAnalysis.DataSource, null, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis ReadOtherCompanyHistory(String applicationNumber, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            try
            {
                ((FinancialAnalysisPO)PO).ReadOtherCompanyHistory(applicationNumber, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return data;
        }

        /// <summary>
        /// In-place read into data.DataSource; the same instance is returned.
        /// </summary>
        public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis ReadPhoneFaxVerification(String applicationNumber, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            try
            {
                ((FinancialAnalysisPO)PO).ReadPhoneFaxVerification(applicationNumber, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return data;
        }

        //get Applicant Blacklist Data
        public void ReadApplicantBlacklist(string applicationNumber, string searchModuleInd, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            // searchModuleInd goes to persistence unchanged. Nothing is returned; results land in
            // data.DataSource.
            try
            {
                ((FinancialAnalysisPO)PO).ReadApplicantBlacklist(applicationNumber, searchModuleInd, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

        }

        //get CAP Exposure Data
        public void ReadCAPExposure(string applicationNumber, string exposureTypeInd, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            // exposureTypeInd goes to persistence unchanged and results fill data.DataSource in
            // place.
            try
            {
                ((FinancialAnalysisPO)PO).ReadCAPExposure(applicationNumber, exposureTypeInd, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

        }
        //get CMS Exposure Data
        public void ReadCMSExposure(string applicationNumber, string exposureTypeInd, Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis data)
        {
            // Same shape as ReadCAPExposure, calling the CMS exposure read instead.
            try
            {
                ((FinancialAnalysisPO)PO).ReadCMSExposure(applicationNumber, exposureTypeInd, data.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        public decimal getTotalExposure(string applicationNumber)
        {            
            // Has no try/catch, unlike the other methods, so any exception from the persistence
            // call reaches the caller directly.
            return ((FinancialAnalysisPO)PO).getTotalExposure(applicationNumber);
        }

        //C# Destructor or finalize 
        ~FinancialAnalysisBO()
        {
            // Runs only if Dispose was not called. It passes false, so managed components are not
            // touched on this path.
            Dispose(false);
        }

        /// <summary>
        ///Dispose method of IDisposable interface
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running after cleanup has already happened.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///Virtual Dispose method..!! See Dispose Pattern for more info.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Each held component is disposed and then set to null, so a second Dispose call skips
            // them all. PO is cast to FinancialAnalysisPO because that is the type the constructor
            // stored.
            if (disposing)
            {
                if (PO != null)
                {
                    ((FinancialAnalysisPO)PO).Dispose();
                    PO = null;
                }
                if (workQueueProcessBO != null)
                {
                    workQueueProcessBO.Dispose();
                    workQueueProcessBO = null;
                }
                if (objFADDLPO != null)
                {
                    objFADDLPO.Dispose();
                    objFADDLPO = null;
                }
                if (objFAENUMPO != null)
                {
                    objFAENUMPO.Dispose();
                    objFAENUMPO = null;
                }
                if (objFinancialAnalysisStatusPO != null)
                {
                    objFinancialAnalysisStatusPO.Dispose();
                    objFinancialAnalysisStatusPO = null;
                }
                if (configPO != null)
                {
                    configPO.Dispose();
                    configPO = null;
                }
                if (ApprovalConditionPO != null)
                {
                    ApprovalConditionPO.Dispose();
                    ApprovalConditionPO = null;
                }
            }
        }
    }
}
