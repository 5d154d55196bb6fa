/*
 * Loads the diary event codes from the event code lookup table, keeps one DiaryEventCode for each
 * code this class knows, and hands them out through static properties. Every property, and
 * GetEventCodeEntity, first makes sure the one shared EventCodeEntity instance exists in a static
 * field, then reads a static field that only AddTables assigns. AddTables reads all rows through
 * DDLEventCodePO and, for each known code, filters the table by EVENT_CDE and builds a
 * DiaryEventCode from the code, description and local description columns. The loaded DataSet is
 * kept in the inherited ds field, so GetEventCodes can return it and the two description lookups
 * can filter it by any code.
 */
using System;
using System.Data;
using Cap.Persistence.Components.Lookup;
using Cap.Infrastructure.Entities.Interfaces;
using ELBEREN.Persistence.UnitOfWork;
using Cap.Persistence.Components;

namespace Cap.Infrastructure.Entities.EventCode
{
	/// <summary>
	/// Class : EventCodeEntity.cs
	/// </summary>
	public class EventCodeEntity : StateFullBusinessEntity
	{
		#region Private Members

		/// <summary>
		/// The single shared instance, created on first use by any static property or by
		/// GetEventCodeEntity and then reused, so the private constructor runs at most once per
		/// assignment of this field.
		/// </summary>
		private static EventCodeEntity eventCodeEntity ;

		#region for Application New State Machine

        /// <summary>
        /// Each of these static fields holds the DiaryEventCode for one EVENT_CDE value and is set
        /// only in AddTables; a field whose code has no row in the lookup table is never assigned
        /// and stays null, so callers of the matching property get null.
        /// </summary>
        private static DiaryEventCode application_open_view_mode ;
        private static DiaryEventCode application_open_edit_mode ;
		private static DiaryEventCode fa_open_view_mode ;
		private static DiaryEventCode fa_open_edit_mode ;
		private static DiaryEventCode app_sent_rescore ;
		private static DiaryEventCode application_assigned ;
		private static DiaryEventCode application_status_change ;
		private static DiaryEventCode application_forward ;
		private static DiaryEventCode take_control ;
		private static DiaryEventCode application_saved_new_mode ;
        private static DiaryEventCode application_saved_edit_mode ;
        private static DiaryEventCode application_saved_revision_mode ;
        private static DiaryEventCode fa_saved ;
		private static DiaryEventCode application_copy ;
		private static DiaryEventCode dts_update ;
		private static DiaryEventCode dts_complete ;
		private static DiaryEventCode dts_incomplete ;
		private static DiaryEventCode application_revised ;
		private static DiaryEventCode application_submit_for_approval ;
		private static DiaryEventCode phone_verifaction_update ;
		private static DiaryEventCode phone_verifaction_open ;
		private static DiaryEventCode field_investigation_open ;
		private static DiaryEventCode field_investigation_update ;
		private static DiaryEventCode field_investigation_done ;
		private static DiaryEventCode dts_open ;
		private static DiaryEventCode cb_report_open ;
		private static DiaryEventCode cb_report_upload ;
		private static DiaryEventCode document_upload ;
		private static DiaryEventCode contract_print ;
		private static DiaryEventCode application_approved ;
		private static DiaryEventCode application_approved_condition ;
		private static DiaryEventCode application_declined ;
		private static DiaryEventCode application_withdrawn ;
		private static DiaryEventCode application_cancelled ;
		private static DiaryEventCode approval_letter_printed ;
		private static DiaryEventCode reject_letter_printed ;
		private static DiaryEventCode conditional_letter_printed ;
		private static DiaryEventCode new_condition_added ;
		private static DiaryEventCode condition_closed ;
		private static DiaryEventCode condition_waived ;
		private static DiaryEventCode reminder_added ;
		private static DiaryEventCode pboc_rate_changed ;
        /// <summary>
        /// This field differs from the public SendBack_ToFC property only by the case of one
        /// letter; the property returns this field.
        /// </summary>
        private static DiaryEventCode SendBack_toFC ;
        private static DiaryEventCode Application_Resubmitted ;
        private static DiaryEventCode Application_Checking_In_Progress ;
        private static DiaryEventCode Application_Approval_In_Progress ;
        private static DiaryEventCode Application_Forward_For_Approval ;
        /// <summary>
        /// These capitalised fields are read by properties with different names, such as
        /// DOCUMENT_COMPLETED for CMS_DOCUMENT_COMPLETED, so search by field when tracing a
        /// property to its code.
        /// </summary>
        private static DiaryEventCode CMS_DOCUMENT_COMPLETED ;
        private static DiaryEventCode dd_bank_added ;
        private static DiaryEventCode dd_bank_update ;
        private static DiaryEventCode cms_change_update ;
        private static DiaryEventCode cms_change_submit ;
        private static DiaryEventCode intelligent_call_request ;

		#endregion

		#endregion

		#region Properties

		#region for Application New State Machine

        /// <summary>
        /// Every property below follows this pattern: create the shared instance if the static
        /// field is still null, then return a static field that AddTables fills from the row whose
        /// EVENT_CDE is '00700' here.
        /// </summary>
        public static DiaryEventCode Application_Open_View_Mode 
        {
            get
            {
                if(eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.application_open_view_mode;
            }
        }

        /// <summary>
        /// Returns SendBack_toFC, which AddTables fills from the row whose EVENT_CDE is '00747'.
        /// </summary>
        public static DiaryEventCode SendBack_ToFC 
        {
            get
            {
                if(eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.SendBack_toFC;
            }
        }

        /// <summary>
        /// Returns application_open_edit_mode, filled from the row whose EVENT_CDE is '00701'; null
        /// if no such row was loaded.
        /// </summary>
        public static DiaryEventCode Application_Open_Edit_Mode 
        {
            get
            {
                if(eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.application_open_edit_mode;
            }
        }

		/// <summary>
		/// Returns fa_open_view_mode, filled from the row whose EVENT_CDE is '00702'.
		/// </summary>
		public static DiaryEventCode FA_Open_View_Mode 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.fa_open_view_mode;
			}
		}
	
		/// <summary>
		/// Returns fa_open_edit_mode, filled from the row whose EVENT_CDE is '00703'.
		/// </summary>
		public static DiaryEventCode FA_Open_Edit_Mode 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.fa_open_edit_mode;
			}
		}

        /// <summary>
        /// Returns app_sent_rescore, filled from the row whose EVENT_CDE is '00746', which
        /// AddTables reads between '00703' and '00704'.
        /// </summary>
        public static DiaryEventCode APP_SENT_RESCORE
        {
            get
            {
                if (eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.app_sent_rescore;
            }
        }
	
		/// <summary>
		/// Returns application_assigned, filled from the row whose EVENT_CDE is '00704'.
		/// </summary>
		public static DiaryEventCode Application_Assigned 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.application_assigned;
			}
		}
	
		/// <summary>
		/// Returns application_status_change, filled from the row whose EVENT_CDE is '00705'.
		/// </summary>
		public static DiaryEventCode Application_Status_Change 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.application_status_change;
			}
		}
	
		/// <summary>
		/// Returns application_forward, filled from the row whose EVENT_CDE is '00706'.
		/// </summary>
		public static DiaryEventCode Application_Forward 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.application_forward;
			}
		}
	
		/// <summary>
		/// Returns take_control, filled from the row whose EVENT_CDE is '00707'.
		/// </summary>
		public static DiaryEventCode Take_Control 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.take_control;
			}
		}
	
		/// <summary>
		/// Returns application_saved_new_mode, filled from the row whose EVENT_CDE is '00708'.
		/// </summary>
		public static DiaryEventCode Application_Saved_New_Mode 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.application_saved_new_mode;
			}
		}
	
		/// <summary>
		/// Returns application_saved_edit_mode, filled from the row whose EVENT_CDE is '00709'.
		/// </summary>
		public static DiaryEventCode Application_Saved_Edit_Mode 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.application_saved_edit_mode;
			}
		}

        /// <summary>
        /// Returns application_saved_revision_mode, filled from the row whose EVENT_CDE is '00710'.
        /// </summary>
        public static DiaryEventCode Application_Saved_Revision_Mode
        {
            get
            {
                if (eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.application_saved_revision_mode;
            }
        }

		/// <summary>
		/// Returns fa_saved, filled from the row whose EVENT_CDE is '00711'.
		/// </summary>
		public static DiaryEventCode FA_Saved 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.fa_saved;
			}
		}
	
		/// <summary>
		/// Returns application_copy, filled from the row whose EVENT_CDE is '00712'.
		/// </summary>
		public static DiaryEventCode Application_Copy 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.application_copy;
			}
		}
	
		/// <summary>
		/// Returns dts_update, filled from the row whose EVENT_CDE is '00713'.
		/// </summary>
		public static DiaryEventCode DTS_Update 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.dts_update;
			}
		}
	
		/// <summary>
		/// Returns dts_complete, filled from the row whose EVENT_CDE is '00714'.
		/// </summary>
		public static DiaryEventCode DTS_Complete 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.dts_complete;
			}
		}
	
		/// <summary>
		/// Returns dts_incomplete, filled from the row whose EVENT_CDE is '00715'.
		/// </summary>
		public static DiaryEventCode DTS_Incomplete 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.dts_incomplete;
			}
		}
	
		/// <summary>
		/// Returns application_revised, filled from the row whose EVENT_CDE is '00716'.
		/// </summary>
		public static DiaryEventCode Application_Revised 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.application_revised;
			}
		}
	
		/// <summary>
		/// Returns application_submit_for_approval, filled from the row whose EVENT_CDE is '00717'.
		/// </summary>
		public static DiaryEventCode Application_Submit_for_Approval 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.application_submit_for_approval;
			}
		}
	
		/// <summary>
		/// Returns phone_verifaction_update, filled from the row whose EVENT_CDE is '00718'; the
		/// spelling matches the field and must stay as is for existing callers.
		/// </summary>
		public static DiaryEventCode Phone_Verifaction_Update 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.phone_verifaction_update;
			}
		}
	
		/// <summary>
		/// Returns phone_verifaction_open, filled from the row whose EVENT_CDE is '00719'.
		/// </summary>
		public static DiaryEventCode Phone_Verifaction_Open 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.phone_verifaction_open;
			}
		}
	
		/// <summary>
		/// Returns field_investigation_open, filled from the row whose EVENT_CDE is '00720'.
		/// </summary>
		public static DiaryEventCode Field_Investigation_Open 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.field_investigation_open;
			}
		}
	
		/// <summary>
		/// Returns field_investigation_update, filled from the row whose EVENT_CDE is '00721'.
		/// </summary>
		public static DiaryEventCode Field_Investigation_Update 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.field_investigation_update;
			}
		}
	
		/// <summary>
		/// Returns field_investigation_done, filled from the row whose EVENT_CDE is '00722'.
		/// </summary>
		public static DiaryEventCode Field_Investigation_Done 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.field_investigation_done;
			}
		}
	
		/// <summary>
		/// Returns dts_open, filled from the row whose EVENT_CDE is '00723'.
		/// </summary>
		public static DiaryEventCode DTS_Open 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.dts_open;
			}
		}
	
		/// <summary>
		/// Returns cb_report_open, filled from the row whose EVENT_CDE is '00724'.
		/// </summary>
		public static DiaryEventCode CB_Report_Open 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.cb_report_open;
			}
		}
	
		/// <summary>
		/// Returns cb_report_upload, filled from the row whose EVENT_CDE is '00725'.
		/// </summary>
		public static DiaryEventCode CB_Report_Upload 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.cb_report_upload;
			}
		}
	
		/// <summary>
		/// Returns document_upload, filled from the row whose EVENT_CDE is '00726'.
		/// </summary>
		public static DiaryEventCode Document_Upload 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.document_upload;
			}
		}
	
		/// <summary>
		/// Returns contract_print, filled from the row whose EVENT_CDE is '00727'.
		/// </summary>
		public static DiaryEventCode Contract_Print 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.contract_print;
			}
		}
	
		/// <summary>
		/// Returns application_approved, filled from the row whose EVENT_CDE is '00728'.
		/// </summary>
		public static DiaryEventCode Application_Approved 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
                return EventCodeEntity.application_approved;
			}
		}
	
		/// <summary>
		/// Returns application_approved_condition, a field whose name differs from the property,
		/// filled from the row whose EVENT_CDE is '00729'.
		/// </summary>
		public static DiaryEventCode Application_Approved_With_Condition 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.application_approved_condition;
			}
		}
	
		/// <summary>
		/// Returns application_declined, filled from the row whose EVENT_CDE is '00730'.
		/// </summary>
		public static DiaryEventCode Application_Declined 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.application_declined;
			}
		}
	
		/// <summary>
		/// Returns application_withdrawn, filled from the row whose EVENT_CDE is '00731'.
		/// </summary>
		public static DiaryEventCode Application_Withdrawn 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.application_withdrawn;
			}
		}
	
		/// <summary>
		/// Returns application_cancelled, filled from the row whose EVENT_CDE is '00732'.
		/// </summary>
		public static DiaryEventCode Application_Cancelled 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.application_cancelled;
			}
		}
	
		/// <summary>
		/// Returns approval_letter_printed, filled from the row whose EVENT_CDE is '00733'.
		/// </summary>
		public static DiaryEventCode Approval_Letter_Printed 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.approval_letter_printed;
			}
		}
	
		/// <summary>
		/// Returns reject_letter_printed, whose name differs from the property, filled from the row
		/// whose EVENT_CDE is '00734'.
		/// </summary>
		public static DiaryEventCode Rejection_Letter_Printed 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.reject_letter_printed;
			}
		}

		/// <summary>
		/// Returns conditional_letter_printed, filled from the row whose EVENT_CDE is '00735'; the
		/// property keeps its own spelling, so callers must use Conditioinal_Letter_Printed.
		/// </summary>
		public static DiaryEventCode Conditioinal_Letter_Printed 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.conditional_letter_printed;
			}
		}
	
		/// <summary>
		/// Returns new_condition_added, filled from the row whose EVENT_CDE is '00738'; AddTables
		/// goes from '00735' straight to this code.
		/// </summary>
		public static DiaryEventCode New_Condition_Added 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.new_condition_added;
			}
		}
	
		/// <summary>
		/// Returns condition_closed, filled from the row whose EVENT_CDE is '00739'.
		/// </summary>
		public static DiaryEventCode Condition_Closed 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.condition_closed;
			}
		}
	
		/// <summary>
		/// Returns condition_waived, filled from the row whose EVENT_CDE is '00740'.
		/// </summary>
		public static DiaryEventCode Condition_Waived 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.condition_waived;
			}
		}
	
		/// <summary>
		/// Returns reminder_added, filled from the row whose EVENT_CDE is '00741'.
		/// </summary>
		public static DiaryEventCode Reminder_Added 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.reminder_added;
			}
		}
	
		/// <summary>
		/// Returns pboc_rate_changed, filled from the row whose EVENT_CDE is '00745'.
		/// </summary>
		public static DiaryEventCode PBOC_Rate_Changed 
		{
			get
			{
				if(eventCodeEntity == null)
				{
					eventCodeEntity = new EventCodeEntity();
				}
				return EventCodeEntity.pboc_rate_changed;
			}
		}

        /// <summary>
        /// Returns the field Application_Resubmitted, filled from the row whose EVENT_CDE is
        /// '00748'.
        /// </summary>
        public static DiaryEventCode Application_Resubmitted_byFC
        {
            get
            {
                if(eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.Application_Resubmitted;
            }
        }

        /// <summary>
        /// Returns Application_Checking_In_Progress, filled from the row whose EVENT_CDE is
        /// '00941'.
        /// </summary>
        public static DiaryEventCode CHECKING_IN_PROGRESS
        {
            get
            {
                if (eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.Application_Checking_In_Progress;
            }
        }

        /// <summary>
        /// Returns Application_Approval_In_Progress, filled from the row whose EVENT_CDE is
        /// '00942'.
        /// </summary>
        public static DiaryEventCode APPROVAL_IN_PROGRESS
        {
            get
            {
                if (eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.Application_Approval_In_Progress;
            }
        }

        /// <summary>
        /// Returns Application_Forward_For_Approval, filled from the row whose EVENT_CDE is
        /// '00943'.
        /// </summary>
        public static DiaryEventCode FORWARD_FOR_APPROVAL
        {
            get
            {
                if (eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.Application_Forward_For_Approval;
            }
        }

        /// <summary>
        /// Returns CMS_DOCUMENT_COMPLETED, filled from the row whose EVENT_CDE is '00944'.
        /// </summary>
        public static DiaryEventCode DOCUMENT_COMPLETED
        {
            get
            {
                if (eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.CMS_DOCUMENT_COMPLETED;
            }
        }

        /// <summary>
        /// Returns dd_bank_added, filled from the row whose EVENT_CDE is '00945'.
        /// </summary>
        public static DiaryEventCode DD_BANK_ADDED
        {
            get
            {
                if (eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.dd_bank_added;
            }
        }

        /// <summary>
        /// Returns dd_bank_update, filled from the row whose EVENT_CDE is '00946'.
        /// </summary>
        public static DiaryEventCode DD_BANK_UPDATE
        {
            get
            {
                if (eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.dd_bank_update;
            }
        }

        /// <summary>
        /// Returns cms_change_update, filled from the row whose EVENT_CDE is '00947'.
        /// </summary>
        public static DiaryEventCode CMS_CHANGE_REQUEST_UPDATE
        {
            get
            {
                if (eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.cms_change_update;
            }
        }
        /// <summary>
        /// Returns cms_change_submit, filled from the row whose EVENT_CDE is '00948'.
        /// </summary>
        public static DiaryEventCode CMS_CHANGE_REQUEST_SUBMIT
        {
            get
            {
                if (eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.cms_change_submit;
            }
        }

        /// <summary>
        /// Returns intelligent_call_request, filled from the row whose EVENT_CDE is '01705', the
        /// last code AddTables reads.
        /// </summary>
        public static DiaryEventCode INTELLIGENT_CALL_REQUEST
        {
            get
            {
                if (eventCodeEntity == null)
                {
                    eventCodeEntity = new EventCodeEntity();
                }
                return EventCodeEntity.intelligent_call_request;
            }
        }

		#endregion

		#region Constructor
		/// <summary>
		/// Private, so instances come only from the static members of this class; the body sets
		/// nothing itself.
		/// </summary>
		private EventCodeEntity()
		{
		}	
		#endregion
		
		#endregion	
		#region implemented abstract method

		/// <summary>
		/// Fills every static event code field from one read of the lookup table, then stores the
		/// whole DataSet on the instance. Each code is looked up on its own, so the order of the
		/// lookups below does not matter, and adding a code means adding a field, a property and
		/// one Select block here.
		/// </summary>
		protected override void AddTables()
		{
			// The data layer object is created per load and is not used after the DataSet has been
			// read and stored.
			DDLEventCodePO dataLayer = new DDLEventCodePO();
			// ReadAll with a null argument returns the full DataSet that the fields and both
			// description lookups are built from.
			DataSet ds	=	dataLayer.ReadAll(null);
			// Here the lookup table is taken by its name, while the description lookups take the
			// first table of the same DataSet.
			DataTable dt = ds.Tables["EVENT_CODELOOKUP"];
			// On an empty table no field is touched, so each keeps its earlier value, null on a
			// first load, yet the DataSet is still stored below.
			if(dt.Rows.Count>0)
			{
				// One array is reused for every lookup; each Select call replaces it with the
				// matches for the next code.
				DataRow[] drEventCode ;
				// The filter compares EVENT_CDE to a quoted literal, the empty sort string leaves
				// the match order to the table, and CurrentRows skips deleted rows; the trailing
				// spaces inside the expression do not change the match.
				drEventCode = dt.Select("EVENT_CDE = '00700'  ","", DataViewRowState.CurrentRows);
				// Only the first matching row is used, so if two rows share a code the later one
				// is ignored; with no match the field is not assigned.
				if(drEventCode.Length>0)
					application_open_view_mode = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
                drEventCode = dt.Select("EVENT_CDE = '00701'  ", "", DataViewRowState.CurrentRows);
                if (drEventCode.Length > 0)
                    application_open_edit_mode = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString(), drEventCode[0]["EVENT_DSC"].ToString(), drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00702'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					fa_open_view_mode = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00703'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					fa_open_edit_mode  = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
                // These two codes are read out of numeric order; since every Select is
                // independent, moving them would not change any result.
                drEventCode = dt.Select("EVENT_CDE = '00746'  ", "", DataViewRowState.CurrentRows);
                if (drEventCode.Length > 0)
                    app_sent_rescore = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString(), drEventCode[0]["EVENT_DSC"].ToString(), drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
                drEventCode = dt.Select("EVENT_CDE = '00747'  ", "", DataViewRowState.CurrentRows);
                if (drEventCode.Length > 0)
                    SendBack_toFC = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString(), drEventCode[0]["EVENT_DSC"].ToString(), drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00704'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					application_assigned = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00705'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					application_status_change = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00706'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					application_forward = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00707'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					take_control = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00708'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					application_saved_new_mode = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00709'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					application_saved_edit_mode = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00710'  ","", DataViewRowState.CurrentRows);
                if (drEventCode.Length > 0)
                    application_saved_revision_mode = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString(), drEventCode[0]["EVENT_DSC"].ToString(), drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00711'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					fa_saved = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00712'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					application_copy = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00713'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					dts_update = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00714'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					dts_complete = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00715'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					dts_incomplete = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00716'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					application_revised = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00717'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					application_submit_for_approval = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00718'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					phone_verifaction_update = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00719'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					phone_verifaction_open = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00720'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					field_investigation_open = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00721'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					field_investigation_update = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00722'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					field_investigation_done = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00723'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					dts_open = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00724'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					cb_report_open = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00725'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					cb_report_upload = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00726'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					document_upload = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00727'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					contract_print = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00728'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					application_approved = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00729'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					application_approved_condition = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00730'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					application_declined = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00731'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					application_withdrawn = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00732'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					application_cancelled = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00733'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					approval_letter_printed = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00734'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					reject_letter_printed = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00735'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					conditional_letter_printed = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				// Each block follows the same three steps: filter by code, check for at least one
				// row, build a DiaryEventCode from EVENT_CDE, EVENT_DSC and EVENT_LOCAL_DSC.
				drEventCode = dt.Select("EVENT_CDE = '00738'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					new_condition_added = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00739'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					condition_closed = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00740'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					condition_waived = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00741'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					reminder_added = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
				drEventCode = dt.Select("EVENT_CDE = '00745'  ","", DataViewRowState.CurrentRows);
				if(drEventCode.Length>0)
					pboc_rate_changed = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString() , drEventCode[0]["EVENT_DSC"].ToString(),drEventCode[0]["EVENT_LOCAL_DSC"].ToString());

                // The blocks from here on read codes '00748' and '00941' to '00948', then '01705'.
                drEventCode = dt.Select("EVENT_CDE = '00748'  ", "", DataViewRowState.CurrentRows);
                if (drEventCode.Length > 0)
                    Application_Resubmitted = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString(), drEventCode[0]["EVENT_DSC"].ToString(), drEventCode[0]["EVENT_LOCAL_DSC"].ToString());

                drEventCode = dt.Select("EVENT_CDE = '00941'  ", "", DataViewRowState.CurrentRows);
                if (drEventCode.Length > 0)
                    Application_Checking_In_Progress = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString(), drEventCode[0]["EVENT_DSC"].ToString(), drEventCode[0]["EVENT_LOCAL_DSC"].ToString());

                drEventCode = dt.Select("EVENT_CDE = '00942'  ", "", DataViewRowState.CurrentRows);
                if (drEventCode.Length > 0)
                    Application_Approval_In_Progress = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString(), drEventCode[0]["EVENT_DSC"].ToString(), drEventCode[0]["EVENT_LOCAL_DSC"].ToString());

                drEventCode = dt.Select("EVENT_CDE = '00943'  ", "", DataViewRowState.CurrentRows);
                if (drEventCode.Length > 0)
                    Application_Forward_For_Approval = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString(), drEventCode[0]["EVENT_DSC"].ToString(), drEventCode[0]["EVENT_LOCAL_DSC"].ToString());

                drEventCode = dt.Select("EVENT_CDE = '00944'  ", "", DataViewRowState.CurrentRows);
                if (drEventCode.Length > 0)
                    CMS_DOCUMENT_COMPLETED = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString(), drEventCode[0]["EVENT_DSC"].ToString(), drEventCode[0]["EVENT_LOCAL_DSC"].ToString());

                drEventCode = dt.Select("EVENT_CDE = '00945'  ", "", DataViewRowState.CurrentRows);
                if (drEventCode.Length > 0)
                    dd_bank_added = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString(), drEventCode[0]["EVENT_DSC"].ToString(), drEventCode[0]["EVENT_LOCAL_DSC"].ToString());

                drEventCode = dt.Select("EVENT_CDE = '00946'  ", "", DataViewRowState.CurrentRows);
                if (drEventCode.Length > 0)
                    dd_bank_update = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString(), drEventCode[0]["EVENT_DSC"].ToString(), drEventCode[0]["EVENT_LOCAL_DSC"].ToString());

                drEventCode = dt.Select("EVENT_CDE = '00947'  ", "", DataViewRowState.CurrentRows);
                if (drEventCode.Length > 0)
                    cms_change_update = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString(), drEventCode[0]["EVENT_DSC"].ToString(), drEventCode[0]["EVENT_LOCAL_DSC"].ToString());

                drEventCode = dt.Select("EVENT_CDE = '00948'  ", "", DataViewRowState.CurrentRows);
                if (drEventCode.Length > 0)
                    cms_change_submit = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString(), drEventCode[0]["EVENT_DSC"].ToString(), drEventCode[0]["EVENT_LOCAL_DSC"].ToString());

                // A row whose EVENT_LOCAL_DSC is DBNull gives an empty string through ToString, so
                // the DiaryEventCode is still built.
                drEventCode = dt.Select("EVENT_CDE = '01705'  ", "", DataViewRowState.CurrentRows);
                if (drEventCode.Length > 0)
                    intelligent_call_request = new DiaryEventCode(drEventCode[0]["EVENT_CDE"].ToString(), drEventCode[0]["EVENT_DSC"].ToString(), drEventCode[0]["EVENT_LOCAL_DSC"].ToString());
			}
			// The DataSet is kept even when the table had no rows; GetEventCodes and both
			// description lookups read it from this field.
			this.ds = ds;
			// The data layer is released after its DataSet has been stored.
			dataLayer.Dispose() ;
		}

		/// <summary>
		/// This entity has no child entities to create.
		/// </summary>
		protected override void CreateChildEntities()
		{			
		}

		/// <summary>
		/// No copy is made; every call returns null.
		/// </summary>
		public override object Clone()
		{
			return null ;
		}
		#endregion
		#region Public Method
		/// <summary>
		/// Get the instance of EventCodeEntity.
		/// it is a singleton class
		/// </summary>
		public static EventCodeEntity GetEventCodeEntity()
		{
			// Creates the shared instance on first call and returns the same object afterwards,
			// the same instance the static properties create.
			if(eventCodeEntity == null)
			{
				eventCodeEntity  = new EventCodeEntity();
			}
			return eventCodeEntity;
		}
		/// <summary>
		/// Get all the event codes.
		/// </summary>
		public DataSet GetEventCodes()
		{
			// Returns the DataSet stored by AddTables, the same object each time, so changes made
			// by a caller are seen by every other user of it.
			return this.ds ;
		}

		/// <summary>
		/// Get the event code description based on the eventCode.
		/// </summary>
		/// <param name="eventCode">eventCode</param>
		public string GetEventDescription(string eventCode)
		{
			// Single quotes are doubled so the code is matched as one literal, and null is treated
			// as an empty code; for example, A'B becomes EVENT_CDE = 'A''B'.
			string filterExpression = "EVENT_CDE = '" + (eventCode ?? string.Empty).Replace("'", "''") + "'";			
			// This reads the first table of the cached DataSet, not the table by name, so the
			// lookup table must stay at index 0. DefaultView is one view shared by the table, so
			// the lookup holds the view's lock from setting the filter to clearing it.
			DataView dataView = ds.Tables[0].DefaultView ;
			// Stays empty when no row matches, so callers cannot tell a missing code from an empty
			// description.
			string description = string.Empty;
			lock(dataView)
			{
				// Setting RowFilter makes the view show only rows whose EVENT_CDE equals the given
				// code.
				dataView.RowFilter = filterExpression ;
			
				// Count is the number of rows the filter lets through; only the first is read when
				// several share the code.
				if(dataView.Count > 0 )
				{
					description = dataView[0]["EVENT_DSC"].ToString();
				}
				// Clearing the filter before leaving the lock returns the shared view to showing
				// all rows for the next user.
				dataView.RowFilter = string.Empty ;
			}
			// Returns the EVENT_DSC text, or an empty string when no row matched.
			return description;
		}

		/// <summary>
		/// Get the event code local description based on the eventCode.
		/// </summary>
		/// <param name="eventCode">eventCode</param>
		public string GetEventLocalDescription(string eventCode)
		{
			// Builds the same escaped filter as GetEventDescription, so A'B becomes EVENT_CDE =
			// 'A''B' and null becomes an empty code.
			string filterExpression = "EVENT_CDE = '" + (eventCode ?? string.Empty).Replace("'", "''") + "'";
			// Like GetEventDescription, this works on the shared default view of table 0 under
			// the view's lock, so the two lookups do not run over each other on one instance.
			DataView dataView = ds.Tables[0].DefaultView ;
			// Stays empty when no row matches the code.
			string localDescription = string.Empty;
			lock(dataView)
			{
				// Restricts the shared view to rows with the given code while the lock is held.
				dataView.RowFilter = filterExpression;
				if(dataView.Count > 0)
				{
					// Reads EVENT_LOCAL_DSC instead of EVENT_DSC from the first matching row.
					localDescription = dataView[0]["EVENT_LOCAL_DSC"].ToString();
				}
				// The filter is cleared inside the lock so no other lookup sees this code's filter
				// still set.
				dataView.RowFilter = string.Empty;
			}
			// Returns the local description text, or an empty string when no row matched.
			return localDescription;
		}

		#endregion
	}
}
