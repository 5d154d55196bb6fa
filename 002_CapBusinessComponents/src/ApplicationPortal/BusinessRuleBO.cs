/*
 * Reads business rules for an application and user name through a BusinessRulePO that the
 * constructor creates and keeps in the inherited PO field. getBusinessRules lets that persistence
 * object fill a new BusinessRule's DataSource in place. Dispose releases the object. After
 * Dispose, a later read fails inside the try and goes to the exception handler.
 */
using System;
using System.Data;
using System.Linq;
using Cap.Business.Contracts.ExternalInterfaces;
using Cap.Exceptions;
using Cap.Infrastructure.Entities;
using Cap.Infrastructure.Entities.ApplicationPortal;
using Cap.Infrastructure.Entities.ExternalInterfaces;
using Cap.Persistence.Components;
using Cap.Persistence.Components.ApplicationPortal;
using Cap.Persistence.Components.Common;
using Cap.Persistence.Components.ConfigParameters;
using Cap.Persistence.Components.ExternalInterfaces;

namespace Cap.Business.Components.ApplicationPortal
{
    /// <summary>
    /// Business Rules BO
    /// </summary>
    public class BusinessRuleBO : BusinessObject, IDisposable
    {
        /// <summary>
        /// Business Rule  BO
        /// </summary>
        public BusinessRuleBO()
        {
            this.PO = new BusinessRulePO();
        }
        /// <summary>
        /// Getting Business Rules  
        /// </summary>
        public BusinessRule getBusinessRules(string application, string username)
        {
            // The entity is created before the try, so a filled or empty BusinessRule is returned
            // either way. The extra braces only scope the block.
            var BR = new BusinessRule();
            {
                try
                {
                    ((BusinessRulePO)this.PO).Read(application, username, BR.DataSource);
                }
                catch (Exception ex)
                {
                    // Any exception from Read goes to the handler under the "BusinessPolicy"
                    // policy. If the handler returns, BR is still returned unfilled.
                    ExceptionHandler.HandleException(ex, "BusinessPolicy");
                }
            }
            return BR;
        }


        // Finalize Method
        ~BusinessRuleBO()
        {
            // From the finalizer, disposing is false, so no managed object is touched.
            this.Dispose(false);
        }

        #region IDisposable Members

        /// <summary>
        /// Method to implement IDisposable
        /// </summary>
        public void Dispose()
        {
            //Call the overloaded method
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Method to release resources.
        /// </summary>
        /// <param name="disposing">determines from where dispose was called</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (PO != null)
                {
                    ((BusinessRulePO)this.PO).Dispose();
                    // Clearing PO makes a repeated Dispose call skip this branch.
                    PO = null;
                }
            }
        }
        #endregion
    }
}
