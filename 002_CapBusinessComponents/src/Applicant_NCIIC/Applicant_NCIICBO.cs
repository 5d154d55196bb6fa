/*
 * Reads, inserts, updates and deletes NCIIC applicant data for an application number by forwarding
 * each call to an Applicant_NCIICPO held in the base-class PO field. The two Read_ methods fill a
 * DataSet that the caller supplies, while Read creates a new entity and fills its DataSource.
 * Every data method catches exceptions and passes them to ExceptionHandler.HandleException with an
 * empty policy name. Dispose releases the PO and clears the field.
 */
#region USING DIRECTIVES

using System;
using System.Data;
using Cap.Persistence.Components;
using Cap.Persistence.Components.Applicant_NCIIC;
using Cap.Infrastructure.Entities.ApplicantNCIIC;
using Cap.Exceptions;

#endregion

namespace Cap.Business.Components.Applicant_NCIIC
{
    /// <summary>
    /// Business object for retreival/inserting/updating of NCIIC applicant information
    /// </summary>
    public class Applicant_NCIICBO : BusinessObject, IDisposable
    {
        #region FINAL DECLARATIONS

        #endregion

        #region CONSTRUCTOR

        public Applicant_NCIICBO()
        {
            // PO must stay an Applicant_NCIICPO, because each method and Dispose cast it to that
            // type.
            PO = new Applicant_NCIICPO();
        }

        #region READ

        /// <summary>
        /// The caller owns the DataSet and nothing is returned, so a handled failure shows only in
        /// what the DataSet holds afterward.
        /// </summary>
        public void Read_ApplicantDetail(string AppNo, DataSet ds)
        {
            try
            {
                ((Applicant_NCIICPO)PO).Read_ApplicantDetail(AppNo, ds);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "");
            }
        }


        /// <summary>
        /// Works like Read_ApplicantDetail; passing one DataSet to both methods collects applicant
        /// and applicant type data in the same set.
        /// </summary>
        public void Read_Applicant_TypeDetail(string AppNo, DataSet ds)
        {
            try
            {
                ((Applicant_NCIICPO)PO).Read_Applicant_TypeDetail(AppNo, ds);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "");
            }
        }
        /// <summary>
        /// Used to Read Applicant_NCIIC Details 
        /// </summary>  
        public Applicant_NCIICEntity Read(string AppNo)
        {
            // Created before the try so the entity is returned even when the PO read fails; it
            // then carries whatever the read loaded, possibly nothing.
            Applicant_NCIICEntity objApplicantNCIICEntity = new Applicant_NCIICEntity();
            try
            {
                ((Applicant_NCIICPO)PO).Read(AppNo, objApplicantNCIICEntity.DataSource);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "");
            }

            return objApplicantNCIICEntity;
        }
        #endregion

        #region INSERT

        /// <summary>
        /// Used to Insert Applicant_NCIIC Details
        /// </summary>
        public void Insert(Applicant_NCIICEntity objApplicantNCIICEntity)
        {
            try
            {
                ((Applicant_NCIICPO)PO).Insert(objApplicantNCIICEntity.DataSource);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "");
            }
        }

        #endregion

        #region DELETE
        /// <summary>
        /// Used to Delete Applicant_NCIIC Details
        /// </summary>	
        public void Delete(string _application_number)
        {
            // Deletes by application number alone, with no entity involved; failures go to the
            // handler, and the caller gets no signal of them.
            try
            {
                ((Applicant_NCIICPO)PO).Delete(_application_number);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "");
            }
        }
        #endregion

        #region UPDATE

        /// <summary>
        /// Used to Update Applicant_NCIIC Details
        /// </summary>
        public void Update(Applicant_NCIICEntity objApplicantNCIICEntity)
        {
            try
            {
                ((Applicant_NCIICPO)PO).Update(objApplicantNCIICEntity.DataSource);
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
        ~Applicant_NCIICBO()
        {
            // Dispose(false) does nothing here; the PO is released only by an explicit Dispose
            // call.
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Checking PO for null and then clearing it makes repeated Dispose calls harmless. Any
        /// data method called after disposal casts a null PO and fails inside its try block.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (PO != null)
                {
                    ((Applicant_NCIICPO)PO).Dispose();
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
