/*
 * Business-layer access to user data, rules, images and roles through the UserPO held in PO. Most
 * methods fill ref parameters the caller supplies; the string methods return the PO's answer, or a
 * fixed fallback when the call fails and ExceptionHandler returns: an empty string, or "-1" from
 * ReadUserRole. GetDefaultDealerID picks the lowest dealer id from the user's dealer list.
 */
using System;
using System.Data;
using Cap.Infrastructure.Entities.User;
using Cap.Persistence.Components.User;
using Cap.Exceptions;
using CAP.Business.Contracts;

namespace Cap.Business.Components.User
{
	public class UserBO : BusinessObject, IDisposable 
	{
		public UserBO() : base()
		{
			PO = new UserPO();
		}
		
		/// <summary>
		/// bRules is passed by ref so the persistence call can fill or replace the caller's object.
		/// </summary>
		public void ReadBusinessRules(string userName, ref BusinessRules bRules)
		{
			try
			{
				((UserPO)PO).ReadBusinessRules(userName,ref bRules);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
		}

		/// <summary>
		/// The persistence call writes the image bytes and applicant name into the caller's
		/// variables.
		/// </summary>
		public void ReadImages(string application_number, string application_type, decimal identification_code, ref byte[] image, ref string applicantName)
		{
			try
			{
				((UserPO)PO).ReadImages(application_number, application_type, identification_code, ref image,ref applicantName);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
		}

		public void ReadUserData(string loginName, ref UserInfo uInfo)
		{
			try
			{
				((UserPO)PO).ReadUserData(loginName, ref uInfo);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
		}

        public string GetUserActive(string loginName)
        {
            try
            {
                return ((UserPO)PO).GetUserActive(loginName);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
                return "";
            }
        }

        /// <summary>
        /// An empty string comes back when the check throws and the handler returns, so callers see
        /// it alongside whatever answers the PO itself gives.
        /// </summary>
        public string IsUserValid(string loginName, string Password)
        {
            try
            {
                // The password is encoded as a password change stores it.
                return ((UserPO)PO).IsUserValid(loginName, ApplicationPortal.ChangePasswordBO.Encrypt(Password));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
                return "";
            }
        }
        public void ReadPrivilages(string userName, ref BusinessRules bRules)
        {
            try
            {
                ((UserPO)PO).ReadPrivilages(userName, ref bRules);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Retrieve the default dealer for the user
        /// </summary>
        public int GetDefaultDealerID(string pStrUserName)
        {
            DataSet objDS;
            int intDefaultValue;

            objDS = new DataSet();
            // -1 means no dealer: the DealerLookUp table is missing or empty, or the read failed.
            intDefaultValue = -1;
            try
            {
                ((UserPO)PO).ReadDealers(objDS, pStrUserName);
                if (objDS.Tables["DealerLookUp"] != null && objDS.Tables["DealerLookUp"].Rows.Count > 0)
                {
                    // Sorting the default view ascending makes row 0 the smallest
                    // BUSINESS_PARTNER_ID, e.g. ids 42, 7 and 19 give 7; the table's own row order
                    // is unchanged.
                    objDS.Tables["DealerLookUp"].DefaultView.Sort = "BUSINESS_PARTNER_ID Asc";
                    intDefaultValue = Convert.ToInt32(objDS.Tables["DealerLookUp"].DefaultView[0]["BUSINESS_PARTNER_ID"]);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return intDefaultValue;
        }
        

        /// <summary>
        /// Returns "-1" when the read fails and the handler returns.
        /// </summary>
        public string ReadUserRole(string userName)
        {
            try
            {
                return ((UserPO)PO).ReadUserRole(userName);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
                return "-1";
            }
        }

        public string ReadTLFromCriteriaId(int criteria_id)
        {
            try
            {
                return ((UserPO)PO).ReadTLFromCriteriaId(criteria_id);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
                return "";
            }
        }

        /// <summary>
        /// strTL and strUserRole are written by the persistence call for the forwarded user and
        /// criteria id.
        /// </summary>
        public void ReadForwardedAppInfo(string strForwardUserName, int intCriteriaId, ref string strTL, ref string strUserRole)
        {
            try
            {
                ((UserPO)PO).ReadForwardedAppInfo(strForwardUserName, intCriteriaId, ref strTL, ref strUserRole);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }
		#region Dispose Methods 

		/// <summary>
		/// Both the finalizer and Dispose end in an empty Dispose(bool), so disposing frees nothing
		/// this object holds, including the UserPO.
		/// </summary>
		~UserBO()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion
	}
}
