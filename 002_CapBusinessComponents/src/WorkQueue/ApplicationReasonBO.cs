using System;

using Cap.Infrastructure.Entities.WorkQueue;
using Cap.Persistence.Components.FinancialAnalysis;
using Cap.Exceptions;
using Cap.Persistence.Components;


namespace Cap.Business.Components.WorkQueue
{
	/// **************************************************************
	/// <summary>
	///		The class is used to perform the business functions of application
	///		approval reasons from Financial Analysis
	/// </summary>
	/// **************************************************************
	public class ApplicationReasonBO: BusinessObject
	{
		/// <summary>
		///		Constructor
		/// </summary>
		public ApplicationReasonBO(){}


		/// **************************************************************
		/// <summary>
		///		This function reads the record based on the parameters
		///		passed to the methods
		/// </summary>
		/// <param name="strApplication_Number"></param>
		/// <returns>Read object</returns>
		/// **************************************************************
		public ApprovalReason Read(string strApplication_Number)
		{
			// The entity is created before the try block, so the caller always gets an
			// ApprovalReason back, empty if the read fails.
			ApprovalReason entity =  new ApprovalReason();
			try
			{
				PersistenceObject reasonPO = new FinancialAnalysisApprovalReasonPO();
				reasonPO.Read(strApplication_Number,entity.DataSource);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			return entity;
		}


		#region IBusinessContext Members

		/// **************************************************************
		/// <summary>
		///		This function performs a modify call on the approval reasons
		/// </summary>
		/// <param name="entity"></param>
		/// **************************************************************
		public void Update(ApprovalReason entity)
		{
			try
			{
				// UpdateApplicationReason exists only on the concrete reason persistence object,
				// so this variable cannot be typed as the base class.
				FinancialAnalysisApprovalReasonPO reasonPO = new FinancialAnalysisApprovalReasonPO(); 
				reasonPO.UpdateApplicationReason(entity.DataSource);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
		}

		#endregion
	}
}
