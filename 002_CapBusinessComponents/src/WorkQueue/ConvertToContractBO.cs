using System;
using System.Collections;

using Cap.Infrastructure.Entities.WorkQueue;
using Cap.Persistence.Components.WorkQueue;
using Cap.Exceptions;

using CAP.Business.Contracts ;
using CAP.Business.Contracts.WorkQueue;
using NFS.Persistence.DAL;
using NFS.Persistence.DAL.WorkQueue;
using WorkQueueFactory = NFS.Persistence.DAL.WorkQueue;
using SolvaBex.Core.Entities.Collection;

namespace Cap.Business.Components.WorkQueue
{
	/// <summary>
	/// Business Logic class to facilitate Convert To Contract functionality
	/// </summary>
	public class ConvertToContractBO : BusinessObject, IDisposable
	{
		/// <summary>
		/// Constructor for Convert To Contract Business Logic Class
		/// </summary>
		public ConvertToContractBO()
		{
			// The cast to the concrete persistence type in every method relies on this assignment,
			// and it fails once Dispose has set the field to null.
			this.PO = new ConvertToContractPO();
		}


		/// <summary>
		/// Function to Read Next Contract Stage
		/// </summary>
		/// <param name="appNo">Application Number Passing Argument</param>
		/// <returns></returns>
		public ConvertToContract ReadConvertToContract(string appNo)
		{
			ConvertToContract entity = new ConvertToContract();
			
			try
			{
				((ConvertToContractPO)this.PO).Read(appNo, entity.DataSource);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			
			return entity;
		}

		//this function interacts in DAL
		//this function is called from Convert to Contracts screen
		/// <summary>
		/// Function to Read Asset Acceptance Report Data
		/// </summary>
		/// <param name="applicationNumber">represents Application Number</param>
		/// <returns>returns output containing Asset Acceptance Report data</returns>
		public ContractPrintingEntity ReadAssetAcceptanceDevDoc(string applicationNumber)
		{
			ContractPrintingEntity contractPrinting = new ContractPrintingEntity();
			try
			{
				// A new data-access object is built on each call with a null argument, separate
				// from the persistence object held by this instance.
				WorkQueueEntityPO workQueueDAL = new WorkQueueEntityPO(null);
				Hashtable filter = new Hashtable();
				// The key must be "APPLICATION_NUMBER", since the data-access method looks its
				// input up by this name.
				filter.Add("APPLICATION_NUMBER", applicationNumber);
				GenericCollection<ContractPrintingEntity> contractPrintings = workQueueDAL.ReadAssetAcceptanceDevDoc(filter);

				// Only the first row is used, and if there are no rows the empty entity created
				// above is returned.
				if (contractPrintings.HasRows == true)
				{
					contractPrinting = contractPrintings[0];
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			return contractPrinting;
		}

		//this function interacts in DAL
		//this function is called from Convert to Contracts screen
		/// <summary>
		/// Function to Read Contract Printing Report Data
		/// </summary>
		/// <param name="applicationNumber">represents Application Number</param>
		/// <returns>returns output containing Contract Printing Report data</returns>
		public ContractPrintingEntity ReadContractPrinting(string applicationNumber)
		{
			ContractPrintingEntity contractPrinting = new ContractPrintingEntity();
			try
			{
				// The lookup pattern and the key are the same as in the asset acceptance read.
				// Only the first row is kept, and an empty result leaves a blank entity.
				WorkQueueEntityPO workQueueDAL = new WorkQueueEntityPO(null);
				Hashtable filter = new Hashtable();
				filter.Add("APPLICATION_NUMBER", applicationNumber);
				GenericCollection<ContractPrintingEntity> contractPrintings = workQueueDAL.ReadContractPrinting(filter);

				if (contractPrintings.HasRows == true)
				{
					contractPrinting = contractPrintings[0];
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			return contractPrinting;
		}

		//this function interacts in DAL
		//this function is called from Convert to Contracts screen
		/// <summary>
		/// Function to Read DD Letter Printing Report Data
		/// </summary>
		/// <param name="applicationNumber">represents Application Number</param>
		/// <param name="union_pay_ind">represents Union Pay Indicator</param>
		/// <returns>returns output containing DD Letter Printing Report data</returns>
		public ContractPrintingEntity ReadDDLetterPrinting(string applicationNumber, string union_pay_ind)
		{
			ContractPrintingEntity contractPrinting = new ContractPrintingEntity();
			try
			{
				WorkQueueEntityPO workQueueDAL = new WorkQueueEntityPO(null);
				Hashtable filter = new Hashtable();
				filter.Add("APPLICATION_NUMBER", applicationNumber);
				// The union pay indicator is passed as given, with no check, under the key
				// "UNION_PAY_IND".
				filter.Add("UNION_PAY_IND", union_pay_ind);
				GenericCollection<ContractPrintingEntity> contractPrintings = workQueueDAL.ReadDDLetterPrinting(filter);

				if (contractPrintings.HasRows == true)
				{
					// When several rows come back only the first one reaches the caller.
					contractPrinting = contractPrintings[0];
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			return contractPrinting;
		}

		/// <summary>
		/// Function to Read Contract Asset
		/// </summary>
		/// <param name="entity">Pass Entity</param>
		/// <param name="appNo">Application Number</param>
		/// <returns></returns>
		public void ReadContractAsset(ConvertToContract entity, string appNo)
		{
			try
			{
				((ConvertToContractPO)this.PO).ReadContractAsset(appNo, entity.DataSource);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
		}


		/// <summary>
		/// Function to Read Contract Documents
		/// </summary>
		/// <param name="entity">Pass Entity</param>
		/// <param name="appNo">Application Number</param>
		/// <returns></returns>
		public void ReadContractDocument(ConvertToContract entity, string appNo)
		{
			try
			{
				((ConvertToContractPO)this.PO).ReadContractDocument(appNo, entity.DataSource);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
		}

		/// <summary>
		/// Function to Print Authorization Check status
		/// </summary>
		/// <param name="appNo">Application Number</param>
		/// <param name="userId">User Id</param>
		/// <returns></returns>
		public void CheckPrintingAuthorization(string appNo, string userId)
		{
			try
			{
				((ConvertToContractPO)this.PO).CheckPrintingAuthorization(appNo, userId);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
		}

		/// <summary>
		/// Verify if Contract has been confirmed/printed
		/// </summary>
		/// <param name="appNo">Application Number</param>
		/// <returns>Contract Verification Status</returns>
		public string CheckContractStatus(string appNo)
		{
			// The method returns an empty string when the status check throws and the handler does
			// not rethrow.
			string returnValue = "";
			
			try
			{
				returnValue = ((ConvertToContractPO)this.PO).CheckContractStatus(appNo);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			
			return returnValue;
		}

		/// <summary>
		/// Updates printing authorization action
		/// </summary>
		/// <param name="appNo">Application Number</param>
		/// <param name="userId">User Id</param>
		/// <param name="documentCode">Document Code</param>
		/// <returns></returns>
		public void UpdatePrintAuthorizationStatus(string appNo, string userId, string documentCode)
		{
			try
			{
				((ConvertToContractPO)this.PO).UpdatePrintAuthorizationStatus(appNo, userId, documentCode);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
		}

		/// <summary>
		/// Function to Save Next Contract Stage
		/// </summary>
		/// <param name="entity">Pass Entity</param>
		/// <returns></returns>
		public void Update(ConvertToContract entity)
		{
			try
			{
				((ConvertToContractPO)this.PO).UpdateContractDates(entity.DataSource);
                ((ConvertToContractPO)this.PO).Update(entity.DataSource);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
		}

		/// <summary>
		/// Log Print Authorization Request
		/// </summary>
		/// <param name="applicationNo">Application Number</param>
		/// <param name="fromUser">Requesting User</param>
		/// <param name="toUser">Request to User</param>
		/// <param name="actionCode">Request Action Code</param>
		/// <param name="requestReason">Request Reason</param>
		/// <returns></returns>
		public void LogPrintAuthorization(string applicationNo, string fromUser, string toUser, string actionCode, string requestReason)
		{
			((ConvertToContractPO)this.PO).InsertPrintAuthorization(applicationNo, fromUser, toUser, actionCode, requestReason);
		}

		/// <summary>
		/// Log Print Authorization Entry
		/// </summary>
		/// <param name="applicationNo">Application Number</param>
		/// <param name="fromUser">Authorizing User</param>
		/// <param name="toUser">Request from User</param>
		/// <param name="actionCode">Approved Action Code</param>
		/// <param name="decisionReason">Decision Reason</param>
		/// <returns></returns>
		public void UpdatePrintAuthorizationEntry(string applicationNo, string fromUser, string toUser, string actionCode, string decisionReason)
		{
			((ConvertToContractPO)this.PO).UpdatePrintAuthorization(applicationNo, fromUser, toUser, actionCode, decisionReason);
		}

		/// <summary>
		/// Update Model Information in AST_INVENTORY_LIST
		/// </summary>
		/// <param name="app_no">Application No</param>
		/// <param name="asset_id">Asset ID</param>
		/// <param name="model_code">Model Code</param>
		/// <param name="make_cde">Make Cde</param>
		/// <param name="asset_price">Asset Price</param>
		/// <param name="transmission">Transmission</param>
		/// <param name="vehicle_body">Vehicle Body</param> 
		/// <param name="engine_cc">Engine cc</param>
		/// <param name="vin_number">VIN Number</param>
		/// <param name="engine_number">Engine No</param>
		/// <param name="est_delivery_date">Est Delivery Date</param>
		/// <returns></returns>
		public string[] UpdateModelInfo(string app_no, string asset_id, string model_code, string make_cde, decimal asset_price, string transmission,
			string vehicle_body, string engine_cc, string vin_number, string engine_number, DateTime est_delivery_date)
		{
			// This method has no try/catch, unlike most methods in this class, so exceptions from
			// the persistence layer reach the caller directly.
			return ((ConvertToContractPO)this.PO).UpdateModelInfo(app_no, asset_id, model_code, make_cde, asset_price, transmission, 
																vehicle_body, engine_cc, vin_number, engine_number, est_delivery_date);
		}

		/// <summary>
		/// Finalizer
		/// </summary>
		~ConvertToContractBO()
		{
			// When called from the finalizer, managed objects are left alone.
			Dispose(false);
		}

		/// <summary>
		/// Releases the persistence object
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the persistence object when disposing
		/// </summary>
		/// <param name="disposing">True when called from Dispose</param>
		protected virtual void Dispose(bool disposing)
		{
			// The null guard stops a second Dispose call from disposing the persistence object
			// twice.
			if (disposing && this.PO != null)
			{
				((ConvertToContractPO)this.PO).Dispose();
				this.PO = null;
			}
		}
	}
}
