/*
 * Checks a user's old password and stores a new one, keeping a rolling password history capped by
 * the user's PASSWORD_HISTORY_MSR value. ChangePasswordProcess reads the user's LoginConfiguration
 * through the BPSysUserPO in the base PO field and compares encoded passwords. It then edits the
 * user row and the BP_SYS_USER_HTR table in memory and calls Update to save both. Update creates
 * the history persistence object in historyPO for that one call and disposes it in finally.
 * Encrypt and ReverseString produce the stored text form used for both the comparison and the
 * saved values.
 */
#region USING DIRECTIVES

using System;
using Cap.Infrastructure.Entities.ApplicationPortal;
using Cap.Persistence.Components;
using Cap.Exceptions;
using Cap.Persistence.Components.ApplicationPortal;
#endregion

namespace Cap.Business.Components.ApplicationPortal
{
    public class ChangePasswordBO : BusinessObject, IDisposable
    {
        /// <summary>
        /// Set only while Update runs and cleared in its finally block; Dispose also releases it if
        /// it is still set.
        /// </summary>
        private BPSysUserHtrPO historyPO;
        #region FINAL DECLARATIONS
        #endregion

        #region CONSTRUCTOR
        public ChangePasswordBO()
        {
            PO = new BPSysUserPO();
        }
        #endregion

        #region READ

        /// <summary>
        /// If Read fails and the handler returns, the caller gets an entity whose tables may be
        /// empty. ChangePasswordProcess then throws on BP_SYS_USER[0].
        /// </summary>
        public LoginConfiguration Read(string login)
        {
            LoginConfiguration objLoginConfiguration = new LoginConfiguration();
            try
            {
                ((BPSysUserPO)PO).Read(login, objLoginConfiguration.DataSource);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return objLoginConfiguration;
        }

        /// <summary>
        /// Update  User Active Properties for multiple Attempts
        /// </summary>
        public void CAPUpdateUserActive(string userName, int attemptMSR, string activeIndicator, DateTime executionDate, DateTime attempDate)
        {
            try
            {
                ((BPSysUserPO)PO).CAPUpdateUserActive(userName, attemptMSR, activeIndicator, executionDate, attempDate);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
        }
        #endregion

        /// <summary>
        /// Changes the user's password after checking the old password
        /// </summary>
        public string ChangePasswordProcess(string loginName, string userPassword, string userOldPassword)
        {
            LoginConfiguration objLogin = new LoginConfiguration();
            string encUserPassword = null;

            // Stays 1 when the user has no history rows yet.
            int historySeq = 1;

            Cap.Infrastructure.Entities.TypedDataSets.LoginConfiguration.BP_SYS_USER_HTRRow resultDataRow = null;
            System.Data.DataView DvHistoryPasswords = null;

            // Encoded once, before the try. A null userPassword makes Encrypt return an empty
            // string rather than throw.
            encUserPassword = Encrypt(userPassword);

            try
            {
                objLogin = Read(loginName);

                // Compares the stored text with the encoded old password by exact ordinal
                // equality. BP_SYS_USER[0] throws if Read found no user, which sends control to
                // the catch. On a mismatch nothing is changed or saved.
                if (objLogin.BP_SYS_USER[0].WORKFLOW_PASSWORD_TXT.Equals(Encrypt(userOldPassword)))
                {
                    objLogin.BP_SYS_USER[0].WORKFLOW_PASSWORD_TXT = encUserPassword;
                    objLogin.BP_SYS_USER[0].INSERTED_BY = loginName;
                    objLogin.BP_SYS_USER[0].EXECUTION_DTE = System.DateTime.Now.Date;
                    objLogin.BP_SYS_USER[0].LAST_PASSWORDEXPIRY_DTE = System.DateTime.Now.Date;
                    objLogin.BP_SYS_USER[0].WORKFLOW_NEWUSER_IND = "F";
                    objLogin.BP_SYS_USER[0].CHANGE_PASSWORD_STS = "N";
                    // History is written only when PASSWORD_HISTORY_MSR is set and positive;
                    // otherwise only the user row is saved.
                    if (!objLogin.BP_SYS_USER[0].IsPASSWORD_HISTORY_MSRNull() && objLogin.BP_SYS_USER[0].PASSWORD_HISTORY_MSR > 0)
                    {
                        if (objLogin.BP_SYS_USER_HTR.Rows.Count > 0)
                        {
                            // Fewer rows than the limit means a new row is appended. Example: with
                            // a limit of 3 and rows with HISTORY_SEQ 1 and 2, the new row gets
                            // sequence 3.
                            if (objLogin.BP_SYS_USER_HTR.Rows.Count < objLogin.BP_SYS_USER[0].PASSWORD_HISTORY_MSR)
                            {
                                // The "0" prefix keeps Convert.ToInt32 from failing on an empty
                                // max. A max of 2 becomes "02", then 2, then 3; a DBNull max
                                // becomes "0", then 1.
                                historySeq = Convert.ToInt32("0" + objLogin.BP_SYS_USER_HTR.Compute("max(HISTORY_SEQ)", "")) + 1;
                                resultDataRow = objLogin.BP_SYS_USER_HTR.NewBP_SYS_USER_HTRRow();
                                objLogin.BP_SYS_USER_HTR.AddBP_SYS_USER_HTRRow(resultDataRow);
                                // Shows only rows in the Added state, so index 0 is the new row as
                                // long as no other row in the table is Added.
                                DvHistoryPasswords = new System.Data.DataView(objLogin.BP_SYS_USER_HTR, "", "", System.Data.DataViewRowState.Added);
                            }
                            else
                            {
                                // The history is full, so the row with the earliest EXECUTION_DTE
                                // is reused and keeps its HISTORY_SEQ; the new password overwrites
                                // the oldest entry. Setting RowFilter changes the table's
                                // DefaultView for any later user of objLogin.
                                DvHistoryPasswords = objLogin.BP_SYS_USER_HTR.DefaultView;
                                DvHistoryPasswords.RowFilter = "Execution_DTE = ' " + Convert.ToDateTime(objLogin.BP_SYS_USER_HTR.Compute("min(EXECUTION_DTE)", "")).ToString() + "'";
                                // If several rows share the earliest date, the first of them in
                                // view order is reused.
                                historySeq = Convert.ToInt32(DvHistoryPasswords[0]["HISTORY_SEQ"]);
                            }
                        }
                        else
                        {
                            // No history yet, so the added row is the only one and sits at index 0
                            // of the default view; historySeq stays 1.
                            resultDataRow = objLogin.BP_SYS_USER_HTR.NewBP_SYS_USER_HTRRow();
                            objLogin.BP_SYS_USER_HTR.AddBP_SYS_USER_HTRRow(resultDataRow);
                            DvHistoryPasswords = objLogin.BP_SYS_USER_HTR.DefaultView;
                        }
                        // Each of the three branches leaves the target row at index 0, so these
                        // writes fill either a new row or the reused oldest row.
                        DvHistoryPasswords[0]["WORKFLOW_LOGIN_NME"] = loginName;
                        DvHistoryPasswords[0]["HISTORY_SEQ"] = historySeq;
                        DvHistoryPasswords[0]["WORKFLOW_PASSWORD_TXT"] = encUserPassword;
                        DvHistoryPasswords[0]["EXECUTION_DTE"] = System.DateTime.Now.Date;
                    }

                    Update(objLogin, loginName ?? "");
                    return "Password Changed";
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "UIPolicy");
            }
            // Reached on a mismatch and, if the handler returns, after any exception in the try.
            return "Invalid Old Password";
        }

        /// <summary>
        /// Shifts each character up by its 1-based position, then reverses the result. Example:
        /// "abc" becomes "bdf" and then "fdb". The char cast wraps values past U+FFFF. A null input
        /// throws inside the try, the empty catch ignores it, and the result is "".
        /// </summary>
        internal static String Encrypt(String input)
        {
            String Encrresult = "";
            char[] chArray;
            char ch;

            try
            {
                chArray = input.ToCharArray();

                for (int i = 0; i < chArray.Length; i++)
                {
                    ch = (char)(chArray[i] + i + 1);
                    Encrresult = Encrresult + ch.ToString();
                }
            }
            catch (Exception)
            {
            }

            return ReverseString(Encrresult);
        }

        /// <summary>
        /// Reverses UTF-16 code units one by one and throws on null; Encrypt never passes null.
        /// </summary>
        public static string ReverseString(string s)
        {
            char[] charArray = s.ToCharArray();
            System.Array.Reverse(charArray);
            return new string(charArray);
        }

        /// <summary>
        /// Saves the user row first, then the history table through a fresh BPSysUserHtrPO. Insert
        /// and Update both run on the same DataSource, because ChangePasswordProcess may have added
        /// a history row or rewritten an existing one. If the user save throws, the history calls
        /// are skipped and finally still disposes historyPO.
        /// </summary>
        public void Update(LoginConfiguration objLoginConfiguration, string userId)
        {
            historyPO = new BPSysUserHtrPO();

            try
            {
                ((BPSysUserPO)PO).Update(objLoginConfiguration.DataSource);
                historyPO.Insert(objLoginConfiguration.DataSource);
                historyPO.Update(objLoginConfiguration.DataSource);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            finally
            {
                historyPO.Dispose();
                historyPO = null;
            }
        }
        #region PRIVATE VARIABLES
        #endregion

        #region INTERFACE IMPLEMENTATIONS
        #region PUBLIC METHODS
        #region DTOR
        ~ChangePasswordBO()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Releases the user PO and, if an Update still holds it, the history PO; clearing each
        /// field makes repeated calls harmless.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (PO != null)
                {
                    ((BPSysUserPO)PO).Dispose();
                    PO = null;
                }

                if (historyPO != null)
                {
                    historyPO.Dispose();
                    historyPO = null;
                }
            }
        }
        #endregion

        #endregion

        #endregion

        #region PROTECTED VARIABLES
        #endregion

        #region PRIVATE METHODS
        #endregion

        #region PROTECTED METHODS
        #endregion
    }
}
