/*
 * Maps a user's stored language code to a culture name: GetCulture reads it through a
 * UserCulturePO made and disposed inside the call, then turns ENG, THI and CHI into en-US, th-TH
 * and zh-CN, falling back to en-US.
 */
using System;
using System.Data;
using Cap.Infrastructure.Entities;
using Cap.Persistence.Components.UserCulture;
using Cap.Exceptions;

namespace Cap.Business.Components.UserCulture
{
	/// <summary>
	/// Summary description for UserCultureBO.
	/// </summary>
	public class UserCultureBO : BusinessObject, IDisposable 
	{
		/// <summary>
		/// Set only while GetCulture runs; its finally block clears it, so Dispose normally finds
		/// it null.
		/// </summary>
		private UserCulturePO po;
	
		public string GetCulture(string userName)
		{
			DataSet ds = new DataSet();
			po = new UserCulturePO();
			try 
			{
				po.Read(userName, ds);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
			finally
			{
				po.Dispose();
				po = null;
			}
		
			string languageCode = "ENG";
			// Only the first column of the first row counts; e.g. "THI" gives th-TH, while no rows
			// or an unlisted code such as "FRA" gives en-US.
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				languageCode = ds.Tables[0].Rows[0].ItemArray[0].ToString();
			}
			
			if (languageCode.Equals("ENG"))
				languageCode = "en-US";
			else if (languageCode.Equals("THI"))
				languageCode = "th-TH";
			else if (languageCode.Equals("CHI"))
				languageCode = "zh-CN";
			else
				languageCode = "en-US";

			return languageCode;

		}

		#region IDisposable Members

		/// <summary>
		/// Destructor
		/// </summary>
		~UserCultureBO()
		{
			Dispose(false);
		}

		/// <summary>
		/// Dispose method of the IDisposable interface
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// protected overloaded method
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing && po != null) 
			{
				po.Dispose(); 
				po = null;
			}
		}
		#endregion

	}
}
