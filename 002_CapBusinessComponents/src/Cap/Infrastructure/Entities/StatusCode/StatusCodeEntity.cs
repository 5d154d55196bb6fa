/*
 * Loads the status-code table through WorkQueueProcessBO and serves it in two forms. One form is a
 * set of static StatusCode values, each built from the first row that matches a fixed pair of
 * request and application codes; the other is a set of instance lookups over the same table.
 * AddTables does the loading: it assigns the static fields and keeps the loaded data set in ds,
 * which GetStatuses and the code lookups read through Tables[0]. A single shared instance is
 * created lazily, both by GetStatusCodeEntity and by each static getter before it returns its
 * field. The single-value lookups set a RowFilter on the table's shared DefaultView under a lock
 * and read its first row, while the list builders copy rows into a new four-column data set.
 */
using System;
using System.Data;
using Cap.Infrastructure.Entities;
using Cap.Business.Components;
using Cap.Business.Components.WorkQueue;

namespace Cap.Infrastructure.Entities.StatusCode
{
    /// <summary>
    /// The class pairs a lazily created shared instance with static StatusCode fields. Because the
    /// constructor is private, instances come only from GetStatusCodeEntity or from the first
    /// static getter that runs. It is marked Serializable, but static fields are not part of any
    /// instance's serialized state, so only instance data travels with it.
    /// </summary>
    [Serializable]
    public class StatusCodeEntity : StateFullBusinessEntity
    {
        /// <summary>
        /// Shared instance, null until the first call to GetStatusCodeEntity or to any static
        /// getter. Nothing in this class sets it back to null, so every later call reuses the same
        /// object.
        /// </summary>
        private static StatusCodeEntity statusCodeEntity;

        /// <summary>
        /// Approved and the StatusCode fields after it are assigned only inside AddTables, each
        /// from the first row that matches its own code filter. Until a matching row is loaded the
        /// field is null and its getter returns null. A later load that finds no matching row
        /// leaves the earlier value in place.
        /// </summary>
        private static StatusCode Approved;

        /// <summary>
        /// Declined is read together with Approved by IsApprovalRequestStatus and
        /// IsApprovalApplicationStatus, which treat a code as an approval decision when it equals
        /// either of the two.
        /// </summary>
        private static StatusCode Declined;

        private static StatusCode Approved_With_Condition;

        /// <summary>
        /// Withdrawn is exposed through the getter spelled WIDTHDRAWN; the field and property names
        /// differ, so a search for one will not find the other.
        /// </summary>
        private static StatusCode Withdrawn;

        /// <summary>
        /// Canceled and New are the only two values GetReminderStatuses puts in its result table,
        /// with New first and Canceled second.
        /// </summary>
        private static StatusCode Canceled;

        private static StatusCode New;

        private static StatusCode In_Process;

        private static StatusCode Pending;

        /// <summary>
        /// These are the seven values IsRecommendedRequestStatus compares a request code against:
        /// Approved_Recommended, Reject_Recommended, Condition_Recommend, Conditioned_12PDCs and
        /// the three Cond_ fields below. Draft and Converted sit between them in the declarations
        /// but take no part in that check.
        /// </summary>
        private static StatusCode Approved_Recommended;
        private static StatusCode Reject_Recommended;
        private static StatusCode Draft;
        private static StatusCode Converted;
        private static StatusCode Condition_Recommend;

        private static StatusCode Conditioned_12PDCs;

        private static StatusCode Cond_Chng_Guaranator;

        private static StatusCode Cond_Add_Guaranator;

        private static StatusCode Cond_Increase_Dwn_Pmt;

        private static StatusCode Partially_Converted;

        private static StatusCode Override_Reject;

        private static StatusCode Approved_With_Ammendments;

        /// <summary>
        /// Cancel_Recommendation is kept apart from the recommendation check;
        /// IsRecommendedRequestStatus does not compare against it.
        /// </summary>
        private static StatusCode Cancel_Recommendation;

        private static StatusCode Approved_But_Deal_Lost;

        private static StatusCode Revised;

        private static StatusCode Void_Approved;

        private static StatusCode Pending_Decision;

        private static StatusCode Waiting_For_Checking;

        private static StatusCode Checking_In_Progress;

        private static StatusCode Waiting_For_Approval;

        private static StatusCode Approval_In_Progress;

        private static StatusCode Disbursement_Checking;

        private static StatusCode Contract_Activated;

        private static StatusCode Invalid;

        private static StatusCode In_Process_With_FC;

        private static StatusCode Resubmitted;

        private static StatusCode Disbursed;

        private static StatusCode Addition_Inform;

        private static StatusCode Pending_Disbursement;

        private static StatusCode Disbursed3rd;

        private static StatusCode Suspend;

        private static StatusCode AutoCanceled;

        private static StatusCode Withdrawn_Resubmitted;

        private static StatusCode Submitted_To_Main_Dealer;

        private static StatusCode Resubmitted_To_Main_Dealer;

        private static StatusCode Withdrawn_Resubmit_To_Main_Dealer;


        /// <summary>
        /// Every static getter below repeats this pattern: create the shared instance if it does
        /// not exist yet, then return the static field. The field is filled by AddTables, not by
        /// the instance created here, so the getter returns null whenever no row matched that
        /// field's filter.
        /// </summary>
        public static StatusCode CHECKING_IN_PROGRESS
        {
            get
            {
                // The instance is created on the first access through any getter and reused after
                // that; later accesses skip straight to the return.
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                // Reading through the class name works because the field is static; the instance
                // created above is not needed to reach it.
                return StatusCodeEntity.Checking_In_Progress;
            }
        }

        public static StatusCode APPROVAL_IN_PROGRESS
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Approval_In_Progress;
            }
        }

        /// <summary>
        /// Waiting for checking, checking in progress, waiting for approval and approval in
        /// progress each come from a row whose two codes are equal, '93' to '96'.
        /// </summary>
        public static StatusCode WAITING_FOR_CHECKING
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Waiting_For_Checking;
            }
        }

        public static StatusCode WAITING_FOR_APPROVAL
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Waiting_For_Approval;
            }
        }

        /// <summary>
        /// Disbursement_Checking is the last of the '93' to '97' group; its row has code '97' in
        /// both columns.
        /// </summary>
        public static StatusCode DISBURSEMENT_CHECKING
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Disbursement_Checking;
            }
        }

        /// <summary>
        /// CONTRACT_ACTIVATED is the only value matched on the application code alone ('53'). Its
        /// request code is therefore whatever the first such row holds, not a value fixed by the
        /// filter.
        /// </summary>
        public static StatusCode CONTRACT_ACTIVATED
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Contract_Activated;
            }
        }

        /// <summary>
        /// Used with DECLINED by IsApprovalRequestStatus and IsApprovalApplicationStatus. Those
        /// methods read its codes directly, so they depend on this value having been loaded.
        /// </summary>
        public static StatusCode APPROVED
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Approved;
            }
        }

        /// <summary>
        /// Declined's row has code '02' in both columns. The two approval checks compare against it
        /// as well as against APPROVED.
        /// </summary>
        public static StatusCode DECLINED
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Declined;
            }
        }

        public static StatusCode APPROVED_WITH_CONDITION
        {
            get
            {

                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Approved_With_Condition;
            }
        }

        /// <summary>
        /// WIDTHDRAWN returns the Withdrawn field, whose row pairs request code '04' with
        /// application code '11'.
        /// </summary>
        public static StatusCode WIDTHDRAWN
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Withdrawn;
            }
        }

        /// <summary>
        /// IN_PROCESS_WITH_FC returns the value loaded from the row with code '89' in both columns.
        /// </summary>
        public static StatusCode IN_PROCESS_WITH_FC
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.In_Process_With_FC;
            }
        }

        /// <summary>
        /// GetReminderStatuses reads this getter for its second row, so calling that method also
        /// creates the shared instance if needed.
        /// </summary>
        public static StatusCode CANCELED
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Canceled;
            }
        }

        /// <summary>
        /// GetReminderStatuses reads this getter for its first row and copies its request code into
        /// STATUS_CODE.
        /// </summary>
        public static StatusCode NEW
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.New;
            }
        }

        public static StatusCode IN_PROCESS
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.In_Process;
            }
        }

        public static StatusCode PENDING
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Pending;
            }
        }

        /// <summary>
        /// APPROVED_RECOMMENDED and the next six recommendation and condition getters are the
        /// values IsRecommendedRequestStatus goes through in order.
        /// </summary>
        public static StatusCode APPROVED_RECOMMENDED
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Approved_Recommended;
            }
        }

        /// <summary>
        /// REJECT_RECOMMENDED is the second value in the recommendation check; its row has code
        /// '10' in both columns.
        /// </summary>
        public static StatusCode REJECT_RECOMMENDED
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Reject_Recommended;
            }
        }

        public static StatusCode DRAFT
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Draft;
            }
        }

        public static StatusCode CONVERTED
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Converted;
            }
        }

        /// <summary>
        /// CONDITION_RECOMMEND returns the value from code '69'. It counts as a recommended request
        /// status even though its name has no REJECT or APPROVED part.
        /// </summary>
        public static StatusCode CONDITION_RECOMMEND
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Condition_Recommend;
            }
        }

        /// <summary>
        /// The property keeps the mixed-case spelling of its field, CONDITIONED_12PDCs; callers
        /// must use that exact casing.
        /// </summary>
        public static StatusCode CONDITIONED_12PDCs
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Conditioned_12PDCs;
            }
        }

        /// <summary>
        /// COND_CHNG_GUARANATOR is spelled exactly as its field, and IsRecommendedRequestStatus
        /// uses it under this name.
        /// </summary>
        public static StatusCode COND_CHNG_GUARANATOR
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Cond_Chng_Guaranator;
            }
        }

        /// <summary>
        /// COND_ADD_GUARANATOR returns the value loaded from code '72'.
        /// </summary>
        public static StatusCode COND_ADD_GUARANATOR
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Cond_Add_Guaranator;
            }
        }

        /// <summary>
        /// COND_INCREASE_DWN_PMT is the last value the recommendation check compares against.
        /// </summary>
        public static StatusCode COND_INCREASE_DWN_PMT
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Cond_Increase_Dwn_Pmt;
            }
        }

        public static StatusCode PARTIALLY_CONVERTED
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Partially_Converted;
            }
        }

        /// <summary>
        /// OVERRIDE_REJECT returns the value from code '79'; no other method in this class reads
        /// it.
        /// </summary>
        public static StatusCode OVERRIDE_REJECT
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Override_Reject;
            }
        }

        /// <summary>
        /// APPROVED_WITH_AMMENDMENTS is one of the values whose request code ('80') and application
        /// code ('54') differ.
        /// </summary>
        public static StatusCode APPROVED_WITH_AMMENDMENTS
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Approved_With_Ammendments;
            }
        }

        /// <summary>
        /// CANCEL_RECOMMENDATION returns the value with request code '81' and application code
        /// '78'.
        /// </summary>
        public static StatusCode CANCEL_RECOMMENDATION
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Cancel_Recommendation;
            }
        }

        public static StatusCode APPROVED_BUT_DEAL_LOST
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Approved_But_Deal_Lost;
            }
        }

        /// <summary>
        /// REVISED returns the value from code '84' in both columns.
        /// </summary>
        public static StatusCode REVISED
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Revised;
            }
        }

        public static StatusCode VOID_APPROVED
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Void_Approved;
            }
        }

        /// <summary>
        /// PENDING_DECISION returns the value from code '92' in both columns.
        /// </summary>
        public static StatusCode PENDING_DECISION
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Pending_Decision;
            }
        }

        /// <summary>
        /// INVALID returns the value from code '85' in both columns.
        /// </summary>
        public static StatusCode INVALID
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Invalid;
            }
        }

        /// <summary>
        /// RESUBMITTED returns the value whose request code '11' is the same string as Withdrawn's
        /// application code.
        /// </summary>
        public static StatusCode RESUBMITTED
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Resubmitted;
            }
        }

        /// <summary>
        /// WITHDRAWN_RESUBMITTED returns the value with request code '141' and application code
        /// '39'.
        /// </summary>
        public static StatusCode WITHDRAWN_RESUBMITTED
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Withdrawn_Resubmitted;
            }
        }

        /// <summary>
        /// DISBURSED returns the value with request code '135' and application code '35'.
        /// </summary>
        public static StatusCode DISBURSED
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Disbursed;
            }
        }

        /// <summary>
        /// DISBURSED3RD returns the value with request code '136' and application code '36'.
        /// </summary>
        public static StatusCode DISBURSED3RD
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Disbursed3rd;
            }
        }

        /// <summary>
        /// ADDITION_INFORM returns the value with request code '133' and application code '33'.
        /// </summary>
        public static StatusCode ADDITION_INFORM
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Addition_Inform;
            }
        }

        public static StatusCode PENDING_DISBURSEMENT
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Pending_Disbursement;
            }
        }

        /// <summary>
        /// SUSPEND returns the value with request code '137' and application code '37'.
        /// </summary>
        public static StatusCode SUSPEND
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Suspend;
            }
        }

        /// <summary>
        /// AUTOCANCELED returns the value with request code '140' and application code '40'.
        /// </summary>
        public static StatusCode AUTOCANCELED
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.AutoCanceled;
            }
        }

        /// <summary>
        /// SUBMITTED_TO_MAIN_DEALER and the two getters after it return values whose application
        /// codes have three characters: '100', '101' and '102'.
        /// </summary>
        public static StatusCode SUBMITTED_TO_MAIN_DEALER
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Submitted_To_Main_Dealer;
            }
        }

        public static StatusCode RESUBMITTED_TO_MAIN_DEALER
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Resubmitted_To_Main_Dealer;
            }
        }

        /// <summary>
        /// This getter returns the last field AddTables assigns: request code '144', application
        /// code '102'.
        /// </summary>
        public static StatusCode WITHDRAWN_RESUBMIT_TO_MAIN_DEALER
        {
            get
            {
                if (statusCodeEntity == null)
                {
                    statusCodeEntity = new StatusCodeEntity();
                }

                return StatusCodeEntity.Withdrawn_Resubmit_To_Main_Dealer;
            }
        }

        /// <summary>
        /// The constructor is private and empty, so it assigns nothing itself; the static fields
        /// and ds are filled only in AddTables.
        /// </summary>
        private StatusCodeEntity()
        {
        }


        /// <summary>
        /// Loads the status codes through WorkQueueProcessBO and assigns each static StatusCode
        /// field from the first row that matches its fixed code filter. It then stores the data set
        /// in ds for the lookup methods. A null result assigns nothing. A data set with no rows
        /// leaves the static fields as they were, but ds still points at the new, empty data.
        /// </summary>
        protected override void AddTables()
        {
            // The business object is disposed when the using block closes. That happens after all
            // the reads below and after the assignment to ds; only the returned data set is kept.
            using (WorkQueueProcessBO wqBO = new WorkQueueProcessBO())
            {

                // strFilterExpression and filteredRows are shared by all the blocks below. Each
                // block overwrites both before reading them, so no block depends on another and
                // their order does not change the result.
                string strFilterExpression = string.Empty;
                DataRow[] filteredRows;


                // StatusCodes is the table in the typed data set that every filter below runs
                // against.
                StatusCodeDataSet dsStatusCodes = wqBO.GetStatusCodes();

                // This check guards the whole series. A null data set or an empty StatusCodes
                // table skips every assignment, so no field is overwritten from missing data.
                if (dsStatusCodes != null && dsStatusCodes.StatusCodes.Rows.Count > 0)
                {

                    // Matches rows whose request and application codes are both '01'. Select
                    // returns them in table order and only filteredRows[0] is used, so with
                    // duplicate rows the first one wins.
                    strFilterExpression = " REQUEST_STATUS_CODE = '01' AND APPLICATION_STATUS_CODE = '01' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        // The arguments are passed in this order: request code, description, local
                        // description, application code, color. The first four are checked against
                        // null and replaced by an empty string if null. COLOR is converted
                        // directly; a DBNull cell also becomes an empty string through ToString.
                        Approved = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString()
                                                                        );
                    }



                    // Both codes '02' select the row for Declined, the second value the two
                    // IsApproval methods compare against.
                    strFilterExpression = " REQUEST_STATUS_CODE = '02' AND APPLICATION_STATUS_CODE = '02' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Declined = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());


                    }



                    // Approved_With_Condition uses code '03' in both columns. Both conditions must
                    // hold, so a row with request code '03' but another application code leaves
                    // this field unassigned.
                    strFilterExpression = " REQUEST_STATUS_CODE = '03' AND APPLICATION_STATUS_CODE = '03' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Approved_With_Condition = new StatusCode(
                                                                            filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                            filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                            filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                            filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                            filteredRows[0]["COLOR"].ToString());
                    }



                    // Here request code '04' is paired with application code '11', so the two
                    // codes of one status need not be equal. With this row loaded,
                    // GetApplicationStatusCode("04") returns "11".
                    strFilterExpression = " REQUEST_STATUS_CODE = '04' AND APPLICATION_STATUS_CODE = '11' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Withdrawn = new StatusCode(
                                                                            filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                            filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                            filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                            filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                            filteredRows[0]["COLOR"].ToString());
                    }


                    // Canceled pairs request code '05' with application code '04'. The application
                    // code '04' is the same string as Withdrawn's request code, so a code means
                    // different statuses depending on which column it is looked up in.
                    strFilterExpression = " REQUEST_STATUS_CODE = '05' AND APPLICATION_STATUS_CODE = '04' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Canceled = new StatusCode(
                                                                            filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                            filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                            filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                            filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                            filteredRows[0]["COLOR"].ToString());
                    }


                    // New is matched on request code '06' with application code '05'.
                    // GetReminderStatuses later copies this value's request code into its
                    // STATUS_CODE column.
                    strFilterExpression = " REQUEST_STATUS_CODE = '06' AND APPLICATION_STATUS_CODE = '05' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        New = new StatusCode(
                                                                            filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                            filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                            filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                            filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                            filteredRows[0]["COLOR"].ToString());
                    }


                    // In_Process uses request code '07' and application code '06', one step apart,
                    // as in the Canceled and New blocks.
                    strFilterExpression = " REQUEST_STATUS_CODE = '07' AND APPLICATION_STATUS_CODE = '06' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        In_Process = new StatusCode(
                                                                            filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                            filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                            filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                            filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                            filteredRows[0]["COLOR"].ToString());
                    }


                    // Pending is matched on '08' in both columns.
                    strFilterExpression = " REQUEST_STATUS_CODE = '08' AND APPLICATION_STATUS_CODE = '08' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Pending = new StatusCode(
                                                                            filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                            filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                            filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                            filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                            filteredRows[0]["COLOR"].ToString());
                    }


                    // Approved_Recommended pairs request code '09' with application code '07'. It
                    // is the first value IsRecommendedRequestStatus checks.
                    strFilterExpression = " REQUEST_STATUS_CODE = '09' AND APPLICATION_STATUS_CODE = '07' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Approved_Recommended = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());


                    }


                    // In_Process_With_FC is matched on '89' in both columns. Each block assigns
                    // its own field, so placing this block among the recommendation blocks has no
                    // effect.
                    strFilterExpression = " REQUEST_STATUS_CODE = '89' AND APPLICATION_STATUS_CODE = '89' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        In_Process_With_FC = new StatusCode(
                                                                            filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                            filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                            filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                            filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                            filteredRows[0]["COLOR"].ToString());
                    }


                    // Reject_Recommended is matched on '10' in both columns;
                    // IsRecommendedRequestStatus compares against its request code.
                    strFilterExpression = " REQUEST_STATUS_CODE = '10' AND APPLICATION_STATUS_CODE = '10' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Reject_Recommended = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Draft pairs request code '27' with application code '14'. A row with request
                    // code '27' and any other application code would not match, and Draft would
                    // stay as it was.
                    strFilterExpression = " REQUEST_STATUS_CODE = '27' AND APPLICATION_STATUS_CODE = '14' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Draft = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Converted is matched on '55' in both columns.
                    strFilterExpression = " REQUEST_STATUS_CODE = '55' AND APPLICATION_STATUS_CODE = '55' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Converted = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Condition_Recommend is matched on '69' in both columns and is one of the
                    // values IsRecommendedRequestStatus compares against.
                    strFilterExpression = " REQUEST_STATUS_CODE = '69' AND APPLICATION_STATUS_CODE = '69' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Condition_Recommend = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Codes '70', '71', '72' and '73' in this and the next three blocks fill
                    // Conditioned_12PDCs, Cond_Chng_Guaranator, Cond_Add_Guaranator and
                    // Cond_Increase_Dwn_Pmt, each with the same code in both columns. All four are
                    // part of the IsRecommendedRequestStatus check.
                    strFilterExpression = " REQUEST_STATUS_CODE = '70' AND APPLICATION_STATUS_CODE = '70' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Conditioned_12PDCs = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Code '71' in both columns fills Cond_Chng_Guaranator.
                    strFilterExpression = " REQUEST_STATUS_CODE = '71' AND APPLICATION_STATUS_CODE = '71' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Cond_Chng_Guaranator = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Code '72' in both columns fills Cond_Add_Guaranator.
                    strFilterExpression = " REQUEST_STATUS_CODE = '72' AND APPLICATION_STATUS_CODE = '72' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Cond_Add_Guaranator = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Code '73' fills Cond_Increase_Dwn_Pmt, the last of the condition values in
                    // the recommendation check.
                    strFilterExpression = " REQUEST_STATUS_CODE = '73' AND APPLICATION_STATUS_CODE = '73' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Cond_Increase_Dwn_Pmt = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Partially_Converted is matched on '77' in both columns. It is loaded
                    // independently of Converted, which comes from '55'.
                    strFilterExpression = " REQUEST_STATUS_CODE = '77' AND APPLICATION_STATUS_CODE = '77' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Partially_Converted = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Override_Reject is matched on '79' in both columns.
                    strFilterExpression = " REQUEST_STATUS_CODE = '79' AND APPLICATION_STATUS_CODE = '79' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Override_Reject = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Approved_With_Ammendments pairs request code '80' with application code
                    // '54'. A lookup by application code '80' therefore does not find this row.
                    strFilterExpression = " REQUEST_STATUS_CODE = '80' AND APPLICATION_STATUS_CODE = '54' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Approved_With_Ammendments = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Cancel_Recommendation pairs request code '81' with application code '78'. It
                    // is not part of the IsRecommendedRequestStatus check.
                    strFilterExpression = " REQUEST_STATUS_CODE = '81' AND APPLICATION_STATUS_CODE = '78' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Cancel_Recommendation = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Approved_But_Deal_Lost pairs request code '83' with application code '56'.
                    strFilterExpression = " REQUEST_STATUS_CODE = '83' AND APPLICATION_STATUS_CODE = '56' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Approved_But_Deal_Lost = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Revised is matched on '84' in both columns.
                    strFilterExpression = " REQUEST_STATUS_CODE = '84' AND APPLICATION_STATUS_CODE = '84' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Revised = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Void_Approved pairs request code '105' with application code '91'. The
                    // request code has three characters and the application code two.
                    strFilterExpression = " REQUEST_STATUS_CODE = '105' AND APPLICATION_STATUS_CODE = '91' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Void_Approved = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Pending_Decision is matched on '92' in both columns.
                    strFilterExpression = " REQUEST_STATUS_CODE = '92' AND APPLICATION_STATUS_CODE = '92' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Pending_Decision = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Invalid is matched on '85' in both columns.
                    strFilterExpression = " REQUEST_STATUS_CODE = '85' AND APPLICATION_STATUS_CODE = '85' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Invalid = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Resubmitted pairs request code '11' with application code '09'. Request code
                    // '11' is the same string as Withdrawn's application code, so
                    // GetApplicationStatusCode("11") reads this row and returns "09", while
                    // GetRequestStatusCode("11") reads the Withdrawn row and returns "04".
                    strFilterExpression = " REQUEST_STATUS_CODE = '11' AND APPLICATION_STATUS_CODE = '09' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Resubmitted = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Disbursed pairs request code '135' with application code '35'. Disbursed3rd,
                    // Addition_Inform and Pending_Disbursement below are written the same way: a
                    // three-character request code ending in the two-character application code.
                    strFilterExpression = " REQUEST_STATUS_CODE = '135' AND APPLICATION_STATUS_CODE = '35' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Disbursed = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }



                    // Disbursed3rd pairs request code '136' with application code '36'.
                    strFilterExpression = " REQUEST_STATUS_CODE = '136' AND APPLICATION_STATUS_CODE = '36' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Disbursed3rd = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Addition_Inform pairs request code '133' with application code '33'. The
                    // blocks are not sorted by code; this does not matter because each one writes
                    // its own field.
                    strFilterExpression = " REQUEST_STATUS_CODE = '133' AND APPLICATION_STATUS_CODE = '33' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Addition_Inform = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Pending_Disbursement pairs request code '134' with application code '34'.
                    strFilterExpression = " REQUEST_STATUS_CODE = '134' AND APPLICATION_STATUS_CODE = '34' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Pending_Disbursement = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Waiting_For_Checking, Checking_In_Progress, Waiting_For_Approval,
                    // Approval_In_Progress and Disbursement_Checking come from codes '93' through
                    // '97', each with the same code in both columns.
                    strFilterExpression = " REQUEST_STATUS_CODE = '93' AND APPLICATION_STATUS_CODE = '93' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Waiting_For_Checking = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Code '94' in both columns fills Checking_In_Progress.
                    strFilterExpression = " REQUEST_STATUS_CODE = '94' AND APPLICATION_STATUS_CODE = '94' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Checking_In_Progress = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Code '95' in both columns fills Waiting_For_Approval.
                    strFilterExpression = " REQUEST_STATUS_CODE = '95' AND APPLICATION_STATUS_CODE = '95' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Waiting_For_Approval = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Code '96' in both columns fills Approval_In_Progress.
                    strFilterExpression = " REQUEST_STATUS_CODE = '96' AND APPLICATION_STATUS_CODE = '96' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Approval_In_Progress = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Code '97' in both columns fills Disbursement_Checking.
                    strFilterExpression = " REQUEST_STATUS_CODE = '97' AND APPLICATION_STATUS_CODE = '97' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Disbursement_Checking = new StatusCode(
                                                                    filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                    filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                    filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                    filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                    filteredRows[0]["COLOR"].ToString());

                    }


                    // Contract_Activated has the only filter with no request code, just
                    // application code '53'. Any request code is accepted. If several rows carry
                    // application code '53', the value takes its request code and texts from
                    // whichever row comes first in Select order.
                    strFilterExpression = "APPLICATION_STATUS_CODE = '53' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Contract_Activated = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Suspend pairs request code '137' with application code '37'.
                    strFilterExpression = " REQUEST_STATUS_CODE = '137' AND APPLICATION_STATUS_CODE = '37' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Suspend = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // AutoCanceled pairs request code '140' with application code '40'.
                    strFilterExpression = " REQUEST_STATUS_CODE = '140' AND APPLICATION_STATUS_CODE = '40' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        AutoCanceled = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Withdrawn_Resubmitted pairs request code '141' with application code '39'.
                    // Unlike the AutoCanceled block just above, the application code is not the
                    // request code's last two characters.
                    strFilterExpression = " REQUEST_STATUS_CODE = '141' AND APPLICATION_STATUS_CODE = '39' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Withdrawn_Resubmitted = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Submitted_To_Main_Dealer pairs request code '142' with application code
                    // '100'. From here on, both codes have three characters.
                    strFilterExpression = " REQUEST_STATUS_CODE = '142' AND APPLICATION_STATUS_CODE = '100' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Submitted_To_Main_Dealer = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Resubmitted_To_Main_Dealer pairs request code '143' with application code
                    // '101'.
                    strFilterExpression = " REQUEST_STATUS_CODE = '143' AND APPLICATION_STATUS_CODE = '101' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Resubmitted_To_Main_Dealer = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }


                    // Withdrawn_Resubmit_To_Main_Dealer pairs request code '144' with application
                    // code '102'. It is the last field assigned before the outer check closes.
                    strFilterExpression = " REQUEST_STATUS_CODE = '144' AND APPLICATION_STATUS_CODE = '102' ";
                    filteredRows = dsStatusCodes.StatusCodes.Select(strFilterExpression);
                    if (filteredRows.Length > 0)
                    {

                        Withdrawn_Resubmit_To_Main_Dealer = new StatusCode(
                                                                        filteredRows[0]["REQUEST_STATUS_CODE"] == null ? "" : filteredRows[0]["REQUEST_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION"] == null ? "" : filteredRows[0]["DESCRIPTION"].ToString(),
                                                                        filteredRows[0]["DESCRIPTION_LOCAL"] == null ? "" : filteredRows[0]["DESCRIPTION_LOCAL"].ToString(),
                                                                        filteredRows[0]["APPLICATION_STATUS_CODE"] == null ? "" : filteredRows[0]["APPLICATION_STATUS_CODE"].ToString(),
                                                                        filteredRows[0]["COLOR"].ToString());
                    }
                }

                // ds is assigned whenever a data set came back, even one whose StatusCodes table
                // is empty, and it receives the DataSource of the typed set. The code lookups and
                // GetStatuses all read Tables[0] of it, so the table they filter is whichever
                // comes first there.
                if (dsStatusCodes != null)
                    this.ds = dsStatusCodes.DataSource;
            }

        }

        /// <summary>
        /// Left empty, so building child entities adds nothing for this class.
        /// </summary>
        protected override void CreateChildEntities()
        {

        }

        public override object Clone()
        {
            return null;
        }

        /// <summary>
        /// Returns the shared instance, creating it on first use. The static getters use the same
        /// field, so whichever of them runs first creates the object the others reuse.
        /// </summary>
        public static StatusCodeEntity GetStatusCodeEntity()
        {
            if (statusCodeEntity == null)
            {
                statusCodeEntity = new StatusCodeEntity();
            }

            return statusCodeEntity;
        }

        /// <summary>
        /// Lists the application codes of the rows whose STATUS_CODE_TYPE is the enum name
        /// APPROVED_STATUS, built by GetStatuses.
        /// </summary>
        public DataSet GetAppApprovedStatuses()
        {
            return GetStatuses(StatusCodeType.APPROVED_STATUS, StatusCodeMode.APPLICATION);
        }

        /// <summary>
        /// The same list builder filtered on RECOMMENDATION_STATUS, with application codes in the
        /// STATUS_CODE column.
        /// </summary>
        public DataSet GetAppRecommendationStatuses()
        {
            return GetStatuses(StatusCodeType.RECOMMENDATION_STATUS, StatusCodeMode.APPLICATION);
        }

        /// <summary>
        /// StatusCodeType.None skips the type filter, so every row of the table is listed with its
        /// application code.
        /// </summary>
        public DataSet GetAppAllStatuses()
        {
            return GetStatuses(StatusCodeType.None, StatusCodeMode.APPLICATION);
        }

        /// <summary>
        /// The request-code version of GetAppApprovedStatuses: the same rows, but with
        /// REQUEST_STATUS_CODE copied into STATUS_CODE.
        /// </summary>
        public DataSet GetReqApprovedStatuses()
        {
            return GetStatuses(StatusCodeType.APPROVED_STATUS, StatusCodeMode.REQUEST);
        }

        /// <summary>
        /// Request codes of the rows whose type is RECOMMENDATION_STATUS.
        /// </summary>
        public DataSet GetReqRecommendationStatuses()
        {
            return GetStatuses(StatusCodeType.RECOMMENDATION_STATUS, StatusCodeMode.REQUEST);
        }

        /// <summary>
        /// Every row of the table, listed with its request code.
        /// </summary>
        public DataSet GetReqAllStatuses()
        {
            return GetStatuses(StatusCodeType.None, StatusCodeMode.REQUEST);
        }

        /// <summary>
        /// Get the allowed statuses for
        /// collection history reminders
        /// </summary>
        /// <returns></returns>
        public DataSet GetReminderStatuses()
        {
            // Builds its table by hand instead of through GetStatuses, but uses the same four
            // column names that GetStatuses returns.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("STATUS_CODE"));
            dt.Columns.Add(new DataColumn("DESCRIPTION"));
            dt.Columns.Add(new DataColumn("DESCRIPTION_LOCAL"));
            dt.Columns.Add(new DataColumn("COLOR"));

            // The NEW getter creates the shared instance if needed and returns the static field.
            // Its request code, not its application code, goes into STATUS_CODE, as in the REQUEST
            // mode of GetStatuses.
            DataRow newRow = dt.NewRow();
            newRow[0] = NEW.RequestStatusCode;
            newRow[1] = NEW.StatusName;
            newRow[2] = NEW.StatusLocalName;
            newRow[3] = NEW.Color;
            dt.Rows.Add(newRow);

            // CANCELED supplies the second row, filled the same way. Both rows depend on those
            // static values having been loaded by AddTables.
            DataRow canceledRow = dt.NewRow();
            canceledRow[0] = CANCELED.RequestStatusCode;
            canceledRow[1] = CANCELED.StatusName;
            canceledRow[2] = CANCELED.StatusLocalName;
            canceledRow[3] = CANCELED.Color;
            dt.Rows.Add(canceledRow);

            // The result holds exactly these two rows in this order, whatever the loaded table
            // contains.
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Used by the six Get...Statuses wrappers. It selects rows from the loaded table,
        /// optionally by STATUS_CODE_TYPE, and copies four columns of each into a new table. The
        /// mode decides only which code column goes into STATUS_CODE; description, local
        /// description and color are copied the same way in both branches.
        /// </summary>
        private DataSet GetStatuses(StatusCodeType statusCodeType, StatusCodeMode statusCodeMode)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // A DataColumn created with only a name holds strings, so the copied values are stored
            // in string form.
            dt.Columns.Add(new DataColumn("STATUS_CODE"));
            dt.Columns.Add(new DataColumn("DESCRIPTION"));
            dt.Columns.Add(new DataColumn("DESCRIPTION_LOCAL"));
            dt.Columns.Add(new DataColumn("COLOR"));

            string filterExpression = string.Empty;
            // With StatusCodeType.None the filter stays empty and DataTable.Select returns every
            // row. Any other value filters on its enum name; for example, APPROVED_STATUS gives "
            // STATUS_CODE_TYPE = 'APPROVED_STATUS' ".
            if (statusCodeType != StatusCodeType.None)
            {
                filterExpression = " STATUS_CODE_TYPE = '" + statusCodeType.ToString() + "' ";
            }

            // Select works on the table itself, so the RowFilter the lookup methods leave on
            // DefaultView does not narrow this result. This method also does not take the view's
            // lock.
            DataRow[] dataRows = this.ds.Tables[0].Select(filterExpression);

            // Only APPLICATION copies application codes. Every other mode value, REQUEST included,
            // takes the else branch and copies request codes.
            if (statusCodeMode == StatusCodeMode.APPLICATION)
            {
                for (int i = 0; i < dataRows.Length; i++)
                {
                    DataRow newRow = dt.NewRow();
                    // Cells are set by position in the order the columns were added: 0 is
                    // STATUS_CODE, then DESCRIPTION, DESCRIPTION_LOCAL and COLOR.
                    newRow[0] = dataRows[i]["APPLICATION_STATUS_CODE"];
                    newRow[1] = dataRows[i]["DESCRIPTION"];
                    newRow[2] = dataRows[i]["DESCRIPTION_LOCAL"];
                    newRow[3] = dataRows[i]["COLOR"];
                    dt.Rows.Add(newRow);
                }
            }
            else
            {
                for (int i = 0; i < dataRows.Length; i++)
                {
                    DataRow newRow = dt.NewRow();
                    // The same copy with the request code in position 0. For a row loaded as
                    // Draft, this writes '27' where the application branch would write '14'.
                    newRow[0] = dataRows[i]["REQUEST_STATUS_CODE"];
                    newRow[1] = dataRows[i]["DESCRIPTION"];
                    newRow[2] = dataRows[i]["DESCRIPTION_LOCAL"];
                    newRow[3] = dataRows[i]["COLOR"];
                    dt.Rows.Add(newRow);
                }
            }

            // The returned data set always has one table, which has no rows when nothing matched
            // the type filter.
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Translates a request code into the application code of the first row with that request
        /// code, or returns an empty string when no row matches. For example, with the
        /// Approved_With_Ammendments row loaded, passing "80" returns "54".
        /// </summary>
        public string GetApplicationStatusCode(string requestStatusCode)
        {
            string ret = string.Empty;
            // The argument is inserted as it is between single quotes in the filter text. Unlike
            // the IsApproval and IsRecommended checks, it is not trimmed, so surrounding spaces
            // stay part of the compared value.
            string filterExpression = " REQUEST_STATUS_CODE = '" + requestStatusCode + "' ";
            // This sets RowFilter on the table's DefaultView, which is shared by every lookup in
            // this class, and the filter stays in place after the method returns. Each lookup sets
            // its own filter and reads under the view's lock, so lookups do not run over each other.
            DataView dataView = this.ds.Tables[0].DefaultView;
            lock (dataView)
            {
                dataView.RowFilter = filterExpression;

                if (dataView.Count > 0)
                {
                    // With several matches, the first row in view order is used. No Sort is set on
                    // the view in this class, so that order follows the table.
                    ret = dataView[0]["APPLICATION_STATUS_CODE"].ToString();
                }
            }

            // An empty result means no row matched, and it looks the same as a row whose
            // application code is empty.
            return ret;
        }

        /// <summary>
        /// The reverse of GetApplicationStatusCode: filters on the application code and returns the
        /// request code of the first match. With the Withdrawn row loaded, passing "11" returns
        /// "04", whereas GetApplicationStatusCode("11") would match Resubmitted's request code and
        /// return "09".
        /// </summary>
        public string GetRequestStatusCode(string applicationStatusCode)
        {
            string ret = string.Empty;
            // This filter replaces whatever RowFilter the previous lookup left on the shared view.
            string filterExpression = " APPLICATION_STATUS_CODE = '" + applicationStatusCode + "' ";
            DataView dataView = this.ds.Tables[0].DefaultView;
            lock (dataView)
            {
                dataView.RowFilter = filterExpression;

                if (dataView.Count > 0)
                {
                    // Only the first matching row is read; any further rows with the same
                    // application code are ignored.
                    ret = dataView[0]["REQUEST_STATUS_CODE"].ToString();
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns true only when a row with this request code exists and its STATUS_CODE_TYPE
        /// equals the name FINAL_STATUS, ignoring case. An unknown code returns false, the same as
        /// a known code that is not final.
        /// </summary>
        public bool IsFinalRequestStatus(string statusCode)
        {
            string filterExpression = " REQUEST_STATUS_CODE = '" + statusCode + "' ";
            DataView dataView = this.ds.Tables[0].DefaultView;
            lock (dataView)
            {
                dataView.RowFilter = filterExpression;

                if (dataView.Count > 0)
                {
                    // Both sides are lowercased, so a stored 'Final_Status' or 'FINAL_STATUS' both
                    // match "final_status". Only the first matching row's type is checked.
                    if (StatusCodeType.FINAL_STATUS.ToString().ToLower().Equals(dataView[0]["STATUS_CODE_TYPE"].ToString().ToLower()))
                    {
                        // Returning from inside the lock still releases it, because lock exits its
                        // monitor in a finally block.
                        return true;
                    }
                }
            }

            // Reached when no row matched or when the first match's type was not FINAL_STATUS.
            return false;
        }

        /// <summary>
        /// Method to check weather Application Status Is final or not.
        /// </summary>
        /// <param name="applicationStatusCode"></param>
        /// <returns></returns>
        public bool IsFinalApplicationStatus(string applicationStatusCode)
        {
            // The same test as IsFinalRequestStatus, but keyed on the application code. Because
            // the two code spaces overlap, one string can be final in one and not in the other:
            // Withdrawn's row is found here by '11' but by '04' in IsFinalRequestStatus.
            string filterExpression = " APPLICATION_STATUS_CODE = '" + applicationStatusCode + "' ";
            DataView dataView = this.ds.Tables[0].DefaultView;
            lock (dataView)
            {
                dataView.RowFilter = filterExpression;

                if (dataView.Count > 0)
                {
                    // The type comparison ignores case and checks only the first matching row, as
                    // in IsFinalRequestStatus.
                    if (StatusCodeType.FINAL_STATUS.ToString().ToLower().Equals(dataView[0]["STATUS_CODE_TYPE"].ToString().ToLower()))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Compares the request code against the APPROVED and DECLINED values rather than the
        /// table, so the answer depends only on those two loaded StatusCode objects. statusCode
        /// must not be null, because Trim is called on it directly.
        /// </summary>
        public bool IsApprovalRequestStatus(string statusCode)
        {
            // The input is trimmed and lowercased before comparison, so " 01 " becomes "01". The
            // stored codes are compared as they are, using ordinal string equality.
            if (statusCode.Trim().ToLower() == APPROVED.RequestStatusCode || statusCode.Trim().ToLower() == DECLINED.RequestStatusCode)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The application-code counterpart: the same two values, compared on
        /// ApplicationStatusCode, with trimming and lowercasing applied only to the input.
        /// </summary>
        public bool IsApprovalApplicationStatus(string statusCode)
        {
            if (statusCode.Trim().ToLower() == APPROVED.ApplicationStatusCode || statusCode.Trim().ToLower() == DECLINED.ApplicationStatusCode)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when the trimmed, lowercased request code equals the request code of any of
        /// the seven recommendation and condition values; Cancel_Recommendation is not among them.
        /// Each operand trims the input again, and the || chain stops at the first match.
        /// </summary>
        public bool IsRecommendedRequestStatus(string statusCode)
        {
            if (statusCode.Trim().ToLower() == APPROVED_RECOMMENDED.RequestStatusCode ||
                statusCode.Trim().ToLower() == REJECT_RECOMMENDED.RequestStatusCode ||
                statusCode.Trim().ToLower() == CONDITION_RECOMMEND.RequestStatusCode ||
                statusCode.Trim().ToLower() == CONDITIONED_12PDCs.RequestStatusCode ||
                statusCode.Trim().ToLower() == COND_CHNG_GUARANATOR.RequestStatusCode ||
                statusCode.Trim().ToLower() == COND_ADD_GUARANATOR.RequestStatusCode ||
                statusCode.Trim().ToLower() == COND_INCREASE_DWN_PMT.RequestStatusCode)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the COLOR of the first row with this request code, or an empty string. It reads
        /// the table, so it covers every loaded row, not only those held in static fields.
        /// </summary>
        public string GetRequestStatusCodeColor(string requestStatusCode)
        {
            string ret = string.Empty;
            string filterExpression = " REQUEST_STATUS_CODE = '" + requestStatusCode + "' ";
            DataView dataView = this.ds.Tables[0].DefaultView;
            lock (dataView)
            {
                dataView.RowFilter = filterExpression;

                if (dataView.Count > 0)
                {
                    ret = dataView[0]["COLOR"].ToString();
                }
            }

            return ret;
        }

        /// <summary>
        /// A color lookup keyed on the application code. With the Withdrawn row loaded, "11" here
        /// and "04" in GetRequestStatusCodeColor reach the same row.
        /// </summary>
        public string GetApplicationStatusCodeColor(string applicationStatusCode)
        {
            string ret = string.Empty;
            string filterExpression = " APPLICATION_STATUS_CODE = '" + applicationStatusCode + "' ";
            DataView dataView = this.ds.Tables[0].DefaultView;
            lock (dataView)
            {
                dataView.RowFilter = filterExpression;

                if (dataView.Count > 0)
                {
                    ret = dataView[0]["COLOR"].ToString();
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the DESCRIPTION of the first row with this application code, or an empty string
        /// when none matches.
        /// </summary>
        public string GetApplicationStatusCodeDescription(string applicationStatusCode)
        {
            string ret = string.Empty;
            string filterExpression = " APPLICATION_STATUS_CODE = '" + applicationStatusCode + "' ";
            DataView dataView = this.ds.Tables[0].DefaultView;
            lock (dataView)
            {
                dataView.RowFilter = filterExpression;

                if (dataView.Count > 0)
                {
                    ret = dataView[0]["DESCRIPTION"].ToString();
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the DESCRIPTION by request code. For a string that appears as a code in both
        /// columns, such as '11', this method and GetApplicationStatusCodeDescription can return
        /// different texts because they match different rows.
        /// </summary>
        public string GetRequestStatusCodeDescription(string requestStatusCode)
        {
            string ret = string.Empty;
            string filterExpression = " REQUEST_STATUS_CODE = '" + requestStatusCode + "' ";
            DataView dataView = this.ds.Tables[0].DefaultView;
            lock (dataView)
            {
                dataView.RowFilter = filterExpression;

                if (dataView.Count > 0)
                {
                    ret = dataView[0]["DESCRIPTION"].ToString();
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the DESCRIPTION_LOCAL of the first row with this application code, or an empty
        /// string.
        /// </summary>
        public string GetApplicationStatusCodeLocalDescription(string applicationStatusCode)
        {
            string ret = string.Empty;
            string filterExpression = " APPLICATION_STATUS_CODE = '" + applicationStatusCode + "' ";
            DataView dataView = this.ds.Tables[0].DefaultView;
            lock (dataView)
            {
                dataView.RowFilter = filterExpression;

                if (dataView.Count > 0)
                {
                    ret = dataView[0]["DESCRIPTION_LOCAL"].ToString();
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the DESCRIPTION_LOCAL by request code. Like the other view lookups, it leaves
        /// its own filter on the shared DefaultView when it returns.
        /// </summary>
        public string GetRequestStatusCodeLocalDescription(string requestStatusCode)
        {
            string ret = string.Empty;
            string filterExpression = " REQUEST_STATUS_CODE = '" + requestStatusCode + "' ";
            DataView dataView = this.ds.Tables[0].DefaultView;
            lock (dataView)
            {
                dataView.RowFilter = filterExpression;

                if (dataView.Count > 0)
                {
                    ret = dataView[0]["DESCRIPTION_LOCAL"].ToString();
                }
            }

            return ret;
        }
    }
}
