/*
 * Serves the quotation control panel. It reads quotation lists for a user, a date and a search
 * type through the QuotationControlPanelPO held in PO, and reads product types through a
 * ProposalControlPanelDDLPO created for each call. Failures go to ExceptionHandler under the
 * "BusinessPolicy" policy. Each method returns its freshly created result even when the read fails
 * and the handler returns.
 */
using System;
using System.Data;
using Cap.Persistence.Components.Proposal;
using Cap.Exceptions;
using Cap.Persistence.Components.Quotation;

namespace Cap.Business.Components.Quotation
{
    /// <summary>
    /// Defines methods that encapsulate business logic for Quotation Business Objects (BOs)
    /// </summary>
    /// <remarks>
    /// Quotation is delegated to equip the salesman with quotations pertaining to gross rental charges
    /// </remarks>
    public class QuotationControlPanelBO : BusinessObject, IDisposable
    {
        #region Private Variables

        /// <summary>
        /// Set only while ReadProductTypes runs; that method disposes and clears it in finally, so
        /// Dispose(bool) does not need to release it.
        /// </summary>
        private ProposalControlPanelDDLPO ProductTypesPO;

        #endregion

        #region Constructors

        public QuotationControlPanelBO()
        {
            this.PO = new QuotationControlPanelPO();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Calls the Read method of data component.
        /// </summary>
        /// <param name="applicationDate">applicationDate</param>
        /// <param name="userId">userId</param>
        /// <param name="searchType">searchType</param>
        public Infrastructure.Entities.Quotation.QuotationControlPanel Read(DateTime applicationDate, string userId, string searchType)
        {
            Infrastructure.Entities.Quotation.QuotationControlPanel quotationControlPanelEntity = new Infrastructure.Entities.Quotation.QuotationControlPanel();
            try
            {
                // The time of day is dropped before the query, so 14:35 on a given day becomes
                // 00:00 on that same day; ReadQuotation below passes its date through unchanged.
                DateTime dt = new DateTime(applicationDate.Year, applicationDate.Month, applicationDate.Day, 0, 0, 0);
                ((QuotationControlPanelPO)this.PO).Read(dt, userId, searchType, quotationControlPanelEntity.DataSource);

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }
            return quotationControlPanelEntity;
        }

        /// <summary>
        /// Calls the Read method of data component.
        /// </summary>
        /// <param name="applicationDate">applicationDate</param>
        /// <param name="userId">userId</param>
        /// <param name="searchType">searchType</param>
        public DataTable ReadQuotation(DateTime applicationDate, string userId, string searchType)
        {
            // This empty table is returned only when the read fails and the handler returns; on
            // success it is replaced by the table the persistence object builds.
            DataTable quotationControlPanelEntity = new DataTable();
            try
            {
                quotationControlPanelEntity = ((QuotationControlPanelPO)this.PO).ReadQuotation(applicationDate, userId, searchType);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return quotationControlPanelEntity;
        }

        public Infrastructure.Entities.Quotation.QuotationControlPanel ReadProductTypes()
        {
            Infrastructure.Entities.Quotation.QuotationControlPanel quotationControlPanelEntity = new Infrastructure.Entities.Quotation.QuotationControlPanel();
            // Product types come from the proposal control panel's persistence object and are
            // loaded into the same kind of entity that Read returns.
            ProductTypesPO = new ProposalControlPanelDDLPO();
            try
            {
                this.ProductTypesPO.ReadAllProductType(quotationControlPanelEntity.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                ProductTypesPO.Dispose();
                ProductTypesPO = null;
            }
            return quotationControlPanelEntity;
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// As in the other business objects, the finalizer path releases nothing; only Dispose()
        /// frees PO.
        /// </summary>
        ~QuotationControlPanelBO()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (PO != null)
                {
                    this.PO.Dispose();
                    this.PO = null;
                }
            }
        }
        #endregion

    }
}
