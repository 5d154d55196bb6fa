/*
 * Loads and saves applicant financial data for one application number by forwarding each call to
 * persistence objects. The constructor stores an ApplicantFinancialsPO in the base-class PO field,
 * and each method casts it back to that type. Read fills one entity's DataSource from three
 * persistence objects in turn, so the returned entity carries all three result sets. The applicant
 * type and ratios persistence objects live only inside their using blocks. The read, insert and
 * update methods pass caught exceptions to ExceptionHandler.HandleException with an empty policy
 * name.
 */
#region USING DIRECTIVES

using System;
using System.Data;
using Cap.Infrastructure.Entities.Proposal;
using Cap.Persistence.Components;
using Cap.Exceptions;
using Cap.Persistence.Components.Proposal;

#endregion

namespace Cap.Business.Components.ApplicantFinancials
{
    /// <summary>
    /// Business object for retreival/inserting/updating of applicant information
    /// </summary> 
    public class ApplicantFinancialsBO : BusinessObject, IDisposable
    {
        #region FINAL DECLARATIONS

        #endregion

        #region CONSTRUCTOR

        public ApplicantFinancialsBO()
        {
            // PO must be an ApplicantFinancialsPO, because every method below and Dispose cast it
            // to that type; any other persistence type would make those casts throw
            // InvalidCastException.
            PO = new ApplicantFinancialsPO();
        }

        #region READ

        /// <summary>
        /// Used to Read Applicant Details 
        /// </summary>
        /// <returns>Applicant_Entity</returns>
        public ApplicantEntity Read(string _AppNumber)
        {
            // The entity is created before the try so it can be returned even when a step fails;
            // rows loaded by earlier steps stay in its DataSource and the later steps are skipped.
            ApplicantEntity objApplicantFinancialsEntity = new ApplicantEntity();
            try
            {
                // read applicant financial details
                ((ApplicantFinancialsPO)PO).Read(_AppNumber, objApplicantFinancialsEntity.DataSource);

                // read applicant type details
                using (ProposalApplicantTypePO proposalApplicantTypePO = new ProposalApplicantTypePO())
                {
                    // Uses the same DataSource as the financial details, so one entity ends up
                    // holding both results.
                    proposalApplicantTypePO.Read(_AppNumber, objApplicantFinancialsEntity.DataSource);
                }

                // read application financial ratios details
                using (ApplicationFinancialRatiosPO applicationFinancialRatiosPO = new ApplicationFinancialRatiosPO())
                {
                    // The ratios persistence object is disposed when the block ends, even if Read
                    // throws.
                    applicationFinancialRatiosPO.Read(_AppNumber, objApplicantFinancialsEntity.DataSource);
                }
            }
            catch (Exception exception)
            {
                // If the handler returns instead of rethrowing, execution reaches the return below
                // with a partly filled entity.
                ExceptionHandler.HandleException(exception, "");
            }
            return objApplicantFinancialsEntity;
        }

        #endregion

        /// <summary>
        /// To Get Current User Detail
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable getUserName(string application_number)
        {
            // Starts as an empty table, so a failed PO call returns a table with no rows instead
            // of null; a successful call replaces it with the PO's table.
            DataTable dtUser = new DataTable();
            try
            {
                dtUser = ((ApplicantFinancialsPO)PO).getUserName(application_number, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "");
            }
            return dtUser;
        }
        #region INSERT

        /// <summary>
        /// Used to Insert Applicant Details
        /// </summary>
        public void Insert(ApplicantEntity objApplicantFinancialsEntity)
        {
            try
            {
                ((ApplicantFinancialsPO)PO).Insert(objApplicantFinancialsEntity.DataSource);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "");
            }
        }

        #endregion

        #region DELETE

        /// <summary>
        /// Used to Delete Applicant Details
        /// </summary>
        public void Delete()
        {
        }

        #endregion

        #region UPDATE

        /// <summary>
        /// Used to Update Applicant Details
        /// </summary>
        public void Update(ApplicantEntity objApplicantFinancialsEntity)
        {
            try
            {
                ((ApplicantFinancialsPO)PO).Update(objApplicantFinancialsEntity.DataSource);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "");
            }
        }


        /// <summary>
        /// Calls Insert and then Update on one ratios persistence object with the same DataSource.
        /// If Insert throws, Update is skipped, the using block still disposes the object, and the
        /// exception goes to the handler.
        /// </summary>
        public void UpdateApplicationFinancialRatios(ApplicantEntity objApplicantFinancialsEntity)
        {
            try
            {
                using (ApplicationFinancialRatiosPO applicationFinancialRatiosPO = new ApplicationFinancialRatiosPO())
                {
                    applicationFinancialRatiosPO.Insert(objApplicantFinancialsEntity.DataSource);
                    applicationFinancialRatiosPO.Update(objApplicantFinancialsEntity.DataSource);
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "");
            }
        }

        #endregion

        #region PRIVATE VARIABLES
        #endregion

        #region INTERFACE IMPLEMENTATIONS

        #region PUBLIC METHODS

        #region DTOR
        ~ApplicantFinancialsBO()
        {
            // Dispose(false) releases nothing, since the PO is released only on the disposing
            // path.
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            // Explicit disposal has already released the PO, so the finalizer is no longer needed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The null check and the clearing of PO make repeated Dispose calls harmless. After
        /// disposal, later Read, Insert or Update calls cast a null PO and fail with
        /// NullReferenceException inside their try blocks.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (PO != null)
                {
                    ((ApplicantFinancialsPO)PO).Dispose();
                    PO = null;
                }
            }
        }
        #endregion

        #endregion

        #endregion

        #region PROTECTED VARIABLES
        #endregion

        #region PRIVATE METHODS
        #endregion

        #region PROTECTED METHODS
        #endregion

    }
    #endregion
}
