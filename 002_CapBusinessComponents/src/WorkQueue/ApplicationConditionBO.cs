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
	///		Conditions from Financial Analysis
	/// </summary>
	/// **************************************************************
	public class ApplicationConditionBO: BusinessObject
	{
		/// <summary>
		///		Constructor
		/// </summary>
		public ApplicationConditionBO(){}


		/// **************************************************************
		/// <summary>
		///		This function reads the record based on the parameters
		///		passed to the methods
		/// </summary>
		/// <param name="strApplication_Number"></param>
		/// <returns>Read object</returns>
		/// **************************************************************
		public ApplicationCondition Read(string strApplication_Number)
		{
			// The entity is created before the try block, so a failed read still returns an empty
			// entity rather than null.
			ApplicationCondition entity =  new ApplicationCondition();
			try
			{
				PersistenceObject conditionPO = new FinancialAnalysisApprovalConditionPO();
				conditionPO.Read(strApplication_Number,entity.DataSource);
			}
			catch(Exception exp)
			{
				// The exception is passed to the handler under the "BusinessPolicy" policy, and
				// whether it is rethrown depends on that policy rather than on this method.
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			return entity;
		}


		/// **************************************************************
		/// <summary>
		///		This function reads all approval conditions
		/// </summary>
		/// <returns>Read object</returns>
		/// **************************************************************
		public ApplicationCondition ReadAll()
		{
			ApplicationCondition entity =  new ApplicationCondition();
			try
			{
				// The variable is typed as the base persistence object, so only the base ReadAll
				// that takes a data source is reachable here.
				PersistenceObject conditionPO = new FinancialAnalysisApprovalConditionPO();
				conditionPO.ReadAll(entity.DataSource);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			return entity;
		}

		/// **************************************************************
		/// <summary>
		///		This function reads all data approved by a user
		/// </summary>
		/// <param name="userName">User Name</param>
		/// <returns>Read object</returns>
		/// **************************************************************
		public ApplicationCondition ReadAll(string userName,DateTime fromDate,DateTime toDate)
		{
			ApplicationCondition entity =  new ApplicationCondition();
			try
			{
				// The start is widened to midnight so that records approved at any time on the
				// first day are included.
				DateTime fDate	= new DateTime( fromDate.Year, fromDate.Month,
												fromDate.Day, 0,0,0);
				// The end is widened to 23:59:59, so a range from the 1st to the 3rd covers three
				// full days. A record stamped in the final second's fraction after 23:59:59 falls
				// outside.
				DateTime tDate	= new DateTime( toDate.Year, toDate.Month,
												toDate.Day,  23,59,59);
				new FinancialAnalysisApprovalConditionPO().ReadAll(userName,fDate,tDate,entity.DataSource);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			return entity;
		}

		/// **************************************************************
		/// <summary>
		///		This function reads all conditins for the given application
		/// </summary>
		/// <param name="strApplication_Number"></param>
		/// <returns>Read object</returns>
		/// **************************************************************
		public Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis getApprovalConditionForApplication(string strApplication_Number)
		{
			// The FinancialAnalysis constructor is called with true, and the conditions are read
			// into the data source of that entity rather than an ApplicationCondition.
			Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis entity =  new Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis(true);
			try
			{
				FinancialAnalysisApprovalConditionPO conditionPO = new FinancialAnalysisApprovalConditionPO();
				conditionPO.getApprovalConditionForApplication(strApplication_Number,entity.DataSource);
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
		///		This function inserts the application conditions
		///	</summary>
		/// <param name="entity">Application condition entity</param>
		/// **************************************************************
		public void Insert(ApplicationCondition entity)
		{
			try
			{
				PersistenceObject conditionPO = new FinancialAnalysisApprovalConditionPO(); 
				conditionPO.Insert(entity.DataSource);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
		}


		/// **************************************************************
		/// <summary>
		///		This function performs a modify call on the application conditions
		/// </summary>
		/// <param name="entity"></param>
		/// **************************************************************
		public void Update(ApplicationCondition	entity)
		{
			try
			{
				// The concrete type is needed because UpdateApplicationConditions is not on the
				// base persistence object.
				FinancialAnalysisApprovalConditionPO conditionPO = new FinancialAnalysisApprovalConditionPO(); 
				conditionPO.UpdateApplicationConditions(entity.DataSource);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
		}


		/// **************************************************************
		/// <summary>
		///		Deleting application conditions is not supported; does nothing
		/// </summary>
		/// <param name="entity"></param>
		/// **************************************************************
		public void Delete(ApplicationCondition	entity)
		{
			// Nothing to DO...
		}

		/// <summary>
		/// Returns the relevant Application Status Code 
		/// </summary>
		/// <param name="pStrRequestStatusCode"></param>
		/// <returns></returns>
		public string GetApplicationStatusCode(String pStrRequestStatusCode)
		{
			// The method returns an empty string when the lookup throws and the handler does not
			// rethrow, so callers cannot tell a failure from an empty code.
			string strReturnStatusCode = string.Empty;
			try
			{
				FinancialAnalysisApprovalConditionPO conditionPO = new FinancialAnalysisApprovalConditionPO();
				strReturnStatusCode = conditionPO.GetApplicationStatusCode(pStrRequestStatusCode);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			return strReturnStatusCode;
		}
		#endregion
	}
}
