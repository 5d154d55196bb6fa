using System;
using System.Collections;

using Cap.Infrastructure.Entities.WorkQueue;
using Cap.Persistence.Components.WorkQueue;
using Cap.Exceptions;
using CAP.Business.Contracts;
using Backend   =   NFS.Persistence.DAL;

using SolvaBex.Core.Entities.Collection;


namespace Cap.Business.Components.WorkQueue
{
	/// ********************************************************************
	/// <summary>
	/// Business Logic class to facilitate Data Modification functionality
	/// </summary>
	/// ********************************************************************
	public class DataModificationBO : BusinessObject
	{
		/// ********************************************************************
		/// <summary>
		/// Constructor for Data Modification Business Logic Class
		/// </summary>
		/// ********************************************************************
		public DataModificationBO()
		{
			// The persistence object here is from the Cap persistence namespace, while ReadData
			// uses a different persistence object of the same name under the Backend alias.
			this.PO = new DataModificationPO();
		}


		/// ********************************************************************
		/// <summary>
		/// Function to Read Data Modification 
		/// </summary>
		/// <param name="application_number">Pass Application Number</param>
		/// <returns>Entity containing the data modification values</returns>
		/// ********************************************************************
		public DataModification ReadDataModification(string application_number)
		{
			DataModification entity = new DataModification();
			
			try
			{
				((DataModificationPO)this.PO).Read(application_number,entity.DataSource);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			
			return entity;
		}


		//this function interacts in DAL
		//this function is called from Data Modification screen
		/// <summary>
		/// Function to read data related to Data Modification based on application number
		/// </summary>
		/// <param name="applicationNumber">Application Number</param>
		/// <returns></returns>
		public GenericCollection<CAP.Business.Contracts.WorkQueue.DataModification> ReadData(string applicationNumber)
		{
			try
			{
				// The Backend alias keeps this DAL class apart from the persistence object of the
				// same name imported through the using directive.
				Backend::WorkQueue.DataModificationPO dataModificationDAL = new Backend::WorkQueue.DataModificationPO(null);
				Hashtable filter = new Hashtable();
				filter.Add("APPLICATION_NUMBER", applicationNumber);
				return dataModificationDAL.ReadDataModification(filter);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			// The method returns null only when the read throws and the handler does not rethrow.
			// Callers must handle null as well as an empty collection.
			return null;
		}

		/// ********************************************************************
		/// <summary>
		/// Function to Update Data Modification
		/// </summary>
		/// <param name="objDataModification">Data Modification entity</param>
		/// ********************************************************************
		public void Update(DataModification objDataModification)
		{
			try
			{
				((DataModificationPO)this.PO).Update(objDataModification.DataSource);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
		}

		/// <summary>
		/// Finalizer
		/// </summary>
		~DataModificationBO()
		{
			// Only the unmanaged path runs here, so the held persistence object is not disposed by
			// the finalizer.
			Dispose(false);
		}

		/// <summary>
		/// Releases the persistence object
		/// </summary>
		public void Dispose()
		{
			// Dispose is written out here although the class does not declare IDisposable, so a
			// using block cannot be used with a DataModificationBO reference.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the persistence object when disposing
		/// </summary>
		/// <param name="disposing">True when called from Dispose</param>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing && this.PO != null)
			{
				((DataModificationPO)this.PO).Dispose();
				this.PO = null;
			}
		}

	}
}
