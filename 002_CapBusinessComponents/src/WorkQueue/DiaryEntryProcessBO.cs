/*
 * Moves diary entries between DiaryEntry entities and a DiaryEntryProcessPO that the constructor
 * creates, holds in the inherited PO field, and releases on Dispose. Reads fill a fresh entity's
 * DataSource and return it, while writes pass the caller's DataSource straight to the PO. Insert
 * first sets the entry's increment number and, for event type "A", its message text, then sends
 * the row to the PO. Applicant type is read through a separate ProposalApplicantTypePO that each
 * ReadApplicantType call creates and disposes. Each public method sends exceptions to
 * ExceptionHandler with the "BusinessPolicy" policy, so if the handler returns, a read can give
 * back an empty or partly filled entity.
 */
using System;
using Cap.Exceptions;
using Cap.Infrastructure.Entities.Diary;
using Cap.Persistence.Components.Proposal;
using Cap.Persistence.Components.WorkQueue;
using Cap.Infrastructure.Entities.Proposal;
using Cap.Infrastructure.Entities.Enum;

namespace Cap.Business.Components.WorkQueue
{
    public class DiaryEntryProcessBO : BusinessObject,IDisposable
    {
        #region Constructor

        /// <summary>
        /// Holds a ProposalApplicantTypePO only while ReadApplicantType runs. That method nulls it
        /// in its finally block, and Dispose(true) releases it if it is still set.
        /// </summary>
        private ProposalApplicantTypePO appTypePO;
        public DiaryEntryProcessBO()
        {
            PO = new DiaryEntryProcessPO();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Looks up one diary entry by its full key. The diary event enum reaches the PO as its
        /// underlying int value.
        /// </summary>
        public DiaryEntry Read(string application_number, DateTime dms_date, DiaryEventsEnum diaryEvent, string event_type, decimal ident_code, decimal increment_number)
        {
            DiaryEntry objDiary = new DiaryEntry();
            try
            {
                ((DiaryEntryProcessPO)this.PO).Read(application_number, dms_date, (int)(diaryEvent), event_type, ident_code, increment_number, objDiary.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return objDiary;
        }

         /// <summary>
         /// Reads every diary row for an application into one entity, using the PO's grid query
         /// rather than the keyed read.
         /// </summary>
         public DiaryEntry Read(string application_number)
        {
            DiaryEntry objDiary = new DiaryEntry();
            try
            {
                ((DiaryEntryProcessPO)this.PO).ReadGrid(application_number, objDiary.DataSource);
            }
            catch (System.Exception ex)
            {
                Cap.Exceptions.ExceptionHandler.HandleException(ex,"BusinessPolicy");
            }
            return objDiary;
        }
        public Cap.Infrastructure.Entities.Proposal.ApplicantEntity ReadApplicantType (string application_number)
        {
            Cap.Infrastructure.Entities.Proposal.ApplicantEntity objApplicant = new Cap.Infrastructure.Entities.Proposal.ApplicantEntity();
            // A new PO is created on each call and stored in the field, so the field is non-null
            // only while this method runs.
            appTypePO = new Cap.Persistence.Components.Proposal.ProposalApplicantTypePO();
            try
            {
                appTypePO.Read(application_number, objApplicant.DataSource);
            }
            catch (Exception ex)
            {
                Cap.Exceptions.ExceptionHandler.HandleException(ex,"BusinessPolicy");
            }
            finally
            {
                // Runs whether or not the read failed, so the PO is disposed before the entity is
                // returned, even after an exception.
                appTypePO.Dispose();
                appTypePO = null;
            }
            return objApplicant;
        }
        public void Insert(DiaryEntry objDiary)
        {
            try
            {
                // The order matters: the increment number and message text are set on the first
                // data row before the row reaches the PO. Each helper catches its own exceptions,
                // so if HandleException returns, Insert goes on with whatever values were set.
                ReadEventIncrementalNo(objDiary);
                ReadEventMessageText(objDiary);
                ((DiaryEntryProcessPO)PO).Insert(objDiary.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        public void Update(DiaryEntry objDiary)
        {
            try
            {
                ((DiaryEntryProcessPO)this.PO).Update(objDiary.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }
        public void Delete(DiaryEntry objDiary)
        {
            try
            {
                ((DiaryEntryProcessPO)this.PO).Delete(objDiary.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex,"BusinessPolicy");
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Sets INCREMENT_NUMBER on the first DiaryEntryData row from the PO's value for the
        /// application. A PO result of 5 is stored as 5, while 0 is stored as 1, so the stored
        /// number is never 0 when the PO call succeeds. An entity with no rows makes the index
        /// throw, and that exception goes to HandleException.
        /// </summary>
        private void ReadEventIncrementalNo(DiaryEntry objDiary)
        {
            int incrementNumber = 0;
            try
            {
                incrementNumber = ((DiaryEntryProcessPO)PO).GetEventIncrementNumber(objDiary.DiaryEntryData[0].APPLICATION_NUMBER);
                if (incrementNumber != 0)
                {
                    objDiary.DiaryEntryData[0].INCREMENT_NUMBER = incrementNumber;
                }
                else if (incrementNumber == 0)
                {
                    incrementNumber = incrementNumber + 1;
                    objDiary.DiaryEntryData[0].INCREMENT_NUMBER = incrementNumber;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex,"BusinessPolicy");
            }
        }

        private void ReadEventMessageText(DiaryEntry objDiary)
        {
            try
            {

                // Only event type exactly "A" (a case-sensitive match) gets USER_MESSAGE_TEXT from
                // the PO, looked up by EVENT_NUMBER. Other types keep whatever text the caller
                // set.
                if (objDiary.DiaryEntryData[0].EVENT_TYPE == "A")
                {
                    objDiary.DiaryEntryData[0].USER_MESSAGE_TEXT = ((DiaryEntryProcessPO)PO).GetEventMessageText(objDiary.DiaryEntryData[0].EVENT_NUMBER);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex,"BusinessPolicy");
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Destructor
        /// </summary>
        ~DiaryEntryProcessBO()
        {
            // When called from the finalizer, nothing is released, because Dispose(false) skips
            // the managed PO objects.
            Dispose(false);
        }

        /// <summary>
        /// Dispose Member
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has no work left, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose help method
        /// </summary>
        /// <param name="disposing">true: free managed & unmanaged resource</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the PO objects. Setting each one to null makes a
            // second Dispose call skip it.
            if (disposing == true)
            {
                if (PO != null)
                {
                    ((DiaryEntryProcessPO)PO).Dispose();
                    PO = null;
                }
                if (appTypePO != null)
                {
                    appTypePO.Dispose();
                    appTypePO = null;
                }
            }
        }
        #endregion
    }
}
