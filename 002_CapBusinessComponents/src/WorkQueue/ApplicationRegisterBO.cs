using System;
using System.Data;

using Cap.Infrastructure.Entities.WorkQueue;
using Cap.Persistence.Components.WorkQueue;
using Cap.Exceptions;

namespace Cap.Business.Components.WorkQueue
{
	/// <summary>
	/// Business Logic class to facilitate Application Register functionality
	/// </summary>
	public class ApplicationRegisterBO : BusinessObject, IDisposable
	{
		/// <summary>
		/// Constructor for Application Register Business Logic Class
		/// </summary>
		public ApplicationRegisterBO()
		{
			// One register persistence object is held for the life of this object and is released
			// by Dispose.
			this.PO = new ApplicationRegisterPO();
		}

		/// <summary>
		/// Function to read ApplicationRegister List
		/// </summary>
		/// <param name="objSearchOpts"></param>
		/// <returns>DataTable containing Application Register List</returns>
		public DataTable ReadApplicationRegister(ApplicationRegisterSearchOpts objSearchOpts)
		{
			DataTable dtReturn = new DataTable();
			
			try
			{
				dtReturn = ((ApplicationRegisterPO)this.PO).ReadApplicationRegister(objSearchOpts);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			
			return dtReturn;

		}

		/// <summary>
		/// Transferes an application to the Work Queue from Register
		/// </summary>
		/// <param name="applicationNo">Application No</param>
		/// <returns>Int signifying the return status</returns>
		public int TransferToWQ(string applicationNo)
		{
			// A value of -1 is returned when the transfer throws and the handler swallows the
			// exception. Otherwise the value comes from the persistence layer unchanged.
			int retVal = -1;

			try
			{
				retVal = ((ApplicationRegisterPO)this.PO).TransferToWQ(applicationNo);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}

			return retVal;
		}

		/// <summary>
		/// Finalizer
		/// </summary>
		~ApplicationRegisterBO()
		{
			// When called from the finalizer the flag is false, so the persistence object is not
			// touched, because it may already have been finalized.
			Dispose(false);
		}

		/// <summary>
		/// Releases the persistence object
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// Finalization is suppressed because Dispose has already released the persistence
			// object.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the persistence object when disposing
		/// </summary>
		/// <param name="disposing">True when called from Dispose</param>
		protected virtual void Dispose(bool disposing)
		{
			// The null check makes a second call to Dispose do nothing.
			if (disposing && this.PO != null)
			{
				((ApplicationRegisterPO)this.PO).Dispose();
				this.PO = null;
			}
		}
	}
}
