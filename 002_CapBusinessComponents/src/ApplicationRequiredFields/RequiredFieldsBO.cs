namespace Cap.Business.Components.ApplicationRequiredFields
{
    using System;
    using System.Data;

    using Cap.Infrastructure.Entities;
    using Cap.Infrastructure.Entities.ApplicationRequiredFields;
    using Cap.Persistence.Components.ApplicationRequiredFields;

    /// <summary>
    /// RequiredFieldsBO implements all the business rules and logic for the RequiredFields entity.
    /// </summary>
    public class RequiredFieldsBO : BusinessObject, IDisposable
    {
        /// <summary>
        /// The required fields persistence object
        /// </summary>
        private RequiredFieldsPO requiredFieldsPO;

        /// <summary>
        /// Reads the required fields.
        /// </summary>
        /// <returns> Required Fields.</returns>
        public RequiredFields ReadAll()
        {
            // No try/catch here, unlike the other business objects, so persistence errors reach
            // the caller.
            DataSet dsRequiredFields = new DataSet();

            // Kept in a field only while loading, so Dispose can release it if a second thread
            // calls it in the meantime.
            requiredFieldsPO = new RequiredFieldsPO();

            requiredFieldsPO.ReadAll(dsRequiredFields);
            // The entity is built from the filled DataSet before the PO is released.
            var requiredFields = new RequiredFields(dsRequiredFields);
            // Skipped if ReadAll throws, leaving the PO in the field for Dispose to release.
            requiredFieldsPO.Dispose();
            requiredFieldsPO = null;

            return requiredFields;
        }

        // Finalize Method
        ~RequiredFieldsBO()
        {
            // The finalizer passes false, so the PO is not touched from the finalizer thread.
            this.Dispose(false);
        }

        #region IDisposable Members

        /// <summary>
        /// Method to implement IDisposable
        /// </summary>
        public void Dispose()
        {
            //Call the overloaded method
          this.Dispose(true);
          GC.SuppressFinalize(this);
         }

        /// <summary>
        /// Method to release resources.
        /// </summary>
        /// <param name="disposing">determines from where dispose was called</param>
        protected virtual void Dispose(bool disposing)
        {
            // Early return covers finalizer calls and objects already released or never loaded.
            if (!disposing || this.requiredFieldsPO == null)
            {
                return;
            }

            this.requiredFieldsPO.Dispose();
            this.requiredFieldsPO = null;
        }

        #endregion
    }
}
