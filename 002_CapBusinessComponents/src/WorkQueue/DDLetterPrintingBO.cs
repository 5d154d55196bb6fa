/*
 * Wraps a DDLetterPrintingPO for direct-debit bank details, sign-off requests, seal and stationery
 * configuration, and direct-debit letter documents. The constructor creates the persistence object
 * and stores it in the inherited PO field, and each method casts that field back to
 * DDLetterPrintingPO and forwards its arguments. Two error styles are used: the bank and document
 * methods pass exceptions to ExceptionHandler and return their starting value, while the sign-off,
 * seal and applicant methods rethrow to the caller. Dispose releases the persistence object and
 * nulls the field, so calling any method after Dispose throws inside its try block.
 */
using System;
using System.Data;

using Cap.Infrastructure.Entities.WorkQueue;
using Cap.Persistence.Components.WorkQueue;
using Cap.Exceptions;


namespace Cap.Business.Components.WorkQueue
{
	/// <summary>
	/// Business Logic class to facilitate DDBank Info part of Printing Product Referral Letter
	/// </summary>
	public class DDLetterPrintingBO: BusinessObject, IDisposable
	{
		/// <summary>
		/// Constructor for DDLetterPrinting Business Logic Class
		/// </summary>
		public DDLetterPrintingBO()
		{
			// Every later cast assumes PO holds a DDLetterPrintingPO, so this assignment must stay
			// in the constructor.
			this.PO = new DDLetterPrintingPO();
		}

		public string UpdateDDBankBO(string APPLICATION_NUMBER, int BankID, int BranchID, string role, string Name, string AccountNumber, 
			string AccountName, int identification_code, string userID, string UnionPayInd, string Agreement_NO, string Account_type,
			string ID_CARD_TYPE, string Mobile_Number, string Union_Pay_Channel, decimal ET_DDAmount, decimal Daily_DDAmount, string Status,
            string signOff, string SignOffInd, string Bank_Name, string Bank_Code, string Sign_Bank, string holdingCde)
		{
			// Stays empty if the update throws and HandleException returns instead of rethrowing.
			string DDCodeString = "";

			try
			{
				// All twenty-four arguments are forwarded in the same order. A swap among the many
				// adjacent string parameters would still compile, so check the order against the
				// persistence signature whenever one is added.
				DDCodeString = ((DDLetterPrintingPO)this.PO).UpdateDDBank(APPLICATION_NUMBER,
					BankID, BranchID, role, Name, AccountNumber, AccountName, identification_code, userID,UnionPayInd,
					Agreement_NO, Account_type,	ID_CARD_TYPE, Mobile_Number, Union_Pay_Channel, ET_DDAmount, Daily_DDAmount, Status, signOff, 
                    SignOffInd, Bank_Name, Bank_Code, Sign_Bank, holdingCde);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}

			return DDCodeString;
		}

        public DataTable getApplicantInformation(string applicationNumber)
        {
            DataTable dtApplicantInfo = new DataTable();

            try
            {
				dtApplicantInfo =  ((DDLetterPrintingPO)this.PO).getApplicantInformation(applicationNumber);
            }
            catch (Exception exp)
            {
                // Unlike the bank methods, a read failure here reaches the caller rather than
                // ExceptionHandler.
                throw exp;
            }

			return dtApplicantInfo;
        }

        public DataTable getSealPageConfig(string documentCode)
        {
            DataTable dtSealPageConfig = new DataTable();

            try
            {
				// The document code selects which seal-page configuration rows come back.
				dtSealPageConfig = ((DDLetterPrintingPO)this.PO).getSealPageConfig(documentCode);
            }
            catch (Exception exp)
            {
                throw exp;
            }

			return dtSealPageConfig;
        }

        public DataTable getSealSignatureConfig(string electronicID)
        {
            DataTable dtSeal = new DataTable();
            try
            {
				// Same as the page lookup, but keyed by electronic ID.
				dtSeal = ((DDLetterPrintingPO)this.PO).getSealSignatureConfig(electronicID);
            }
            catch (Exception exp)
            {
                throw exp;
            }

			return dtSeal;
        }

        /// <summary>
        /// Any failure in the insert is rethrown, so the caller learns that no sign-off row was
        /// written.
        /// </summary>
        public void insertSignOffRequest(string BATCH_NO, string APPLICATION_NUMBER, string DOC_DESC, string DOC_ID, string Response_received, string fileHash, string type, decimal identificationCde, string IS_APP_FORM, string IS_PRE_LOAN)
        {
            try
            {
				((DDLetterPrintingPO)this.PO).insertSignOffRequest(BATCH_NO, APPLICATION_NUMBER, DOC_DESC, DOC_ID, Response_received, fileHash, type, identificationCde, IS_APP_FORM, IS_PRE_LOAN);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public DataTable selectSignOffRequest(string APPLICATION_NUMBER, string DOC_ID, decimal identificationCde)
        {
			DataTable dtSignOff = new DataTable();

			try
			{
				// Filters by application, document ID and identification code together, whereas
				// the two selects below filter by application number alone.
				dtSignOff = ((DDLetterPrintingPO)this.PO).selectSignOffRequest(APPLICATION_NUMBER, DOC_ID, identificationCde);
			}
			catch ( Exception ex )
			{
				throw ex;
			}

		    return dtSignOff;
        }

        public DataTable selectInitiatedSignOffRequest(string APPLICATION_NUMBER)
        {
			DataTable dtSignOff = new DataTable();

			try
			{
				dtSignOff = ((DDLetterPrintingPO)this.PO).selectInitiatedSignOffRequest(APPLICATION_NUMBER);
			}
			catch ( Exception ex )
			{
				throw ex;
			}

		    return dtSignOff;
        }

        public DataTable selectAllSignOffRequests(string APPLICATION_NUMBER)
        {
			DataTable dtSignOff = new DataTable();

			try
			{
				dtSignOff = ((DDLetterPrintingPO)this.PO).selectAllSignOffRequests(APPLICATION_NUMBER);
			}
			catch ( Exception ex )
			{
				throw ex;
			}

		    return dtSignOff;
        }

        public DataTable selectESignOffRequests(string APPLICATION_NUMBER)
        {
            DataTable dtSignOff = new DataTable();

            try
            {
				// Rethrows on failure, so the empty DataTable above is returned only when the call
				// succeeds.
				dtSignOff = ((DDLetterPrintingPO)this.PO).selectESignOffRequests(APPLICATION_NUMBER);
            }
            catch(Exception exp)
            {
                throw exp;
            }

			return dtSignOff;
        }

        /// <summary>
        /// Deletes by batch number, so every request written with that batch number is targeted,
        /// not a single document.
        /// </summary>
        public void deleteSignOffRequest(string BATCH_NO)
        {
            try
            {
                ((DDLetterPrintingPO)this.PO).deleteSignOffRequest(BATCH_NO);
            }
            catch(Exception exp)
            {
                throw exp;
            }
        }

        public DataTable getEStationeries(string ApplicationNumber)
        {
            DataTable dtEStationeries = new DataTable();

            try
            {
				// Rethrows on failure, like the sign-off queries.
				dtEStationeries = ((DDLetterPrintingPO)this.PO).getEStationeries(ApplicationNumber);
            }
            catch(Exception exp)
            {
                throw exp;
            }

			return dtEStationeries;
        }

        public void UpdateDDBranchName(string bankID, string branchID, string branchName)
        {
            try
            {
				((DDLetterPrintingPO)this.PO).UpdateDDBranchName(bankID, branchID, branchName);
            }
            catch (Exception exp)
            {
                // Failures go to the handler instead, so the caller gets no sign of whether the
                // branch name changed.
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Read DD Bank Data
        /// </summary>
        /// <param name="objDDBank"></param>
        public DDBank ReadBankData(DDBank objDDBank, string application_number)
        {
            // Fills the caller's DDBank through its DataSource instead of building a new entity.
            try
            {
                ((DDLetterPrintingPO)this.PO).ReadBankDataPO(objDDBank.DataSource, application_number);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            // Returns the same instance that was passed in. On failure it comes back unfilled, or
            // only partly filled.
            return objDDBank;
        }

		/// <summary>
		/// Read DD Letter Document Data
		/// </summary>
		/// <param name="objDDBankDoc"></param>
		public DDLetterDocument ReadDDletterDocument(DDLetterDocument objDDBankDoc, string application_number)
		{
            // Note the argument order: the application number comes first here, while
            // ReadBankDataPO takes it second.
            try
            {
                ((DDLetterPrintingPO)this.PO).ReadDDLetterDocument(application_number, objDDBankDoc.DataSource);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
			return objDDBankDoc;
		}

		/// <summary>
		/// Differs from ReadDDletterDocument above only in that it creates the entity itself rather
		/// than filling one supplied by the caller.
		/// </summary>
		public DDLetterDocument ReadDDLetterDocuments(string appNo)
		{
			DDLetterDocument entity = new DDLetterDocument();
			
			try
			{
				((DDLetterPrintingPO)this.PO).ReadDDLetterDocument(appNo,entity.DataSource);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			
			return entity;
		}


		/// <summary>
		/// Read DD Account Name Data
		/// </summary>
		public void ReadAccountName(DataTable dtAccountNames, string application_number)
		{
			// The caller's DataTable is filled in place, because the method returns nothing.
			try
			{
                ((DDLetterPrintingPO)this.PO).ReadAccountNamePO(dtAccountNames, application_number);
			}
			catch (Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
		}

		/// <summary>
		/// Read Applicant Details
		/// </summary>
		public void ReadApplicant_detail(DataTable dtApplicant_detail, string application_number)
		{
			// Same in-place pattern as ReadAccountName.
			try
			{
				((DDLetterPrintingPO)this.PO).ReadApplicant_detailPO(dtApplicant_detail, application_number);
			}
			catch (Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
		}

		/// <summary>
		/// Read Max Rental Amount
		/// </summary>
		public decimal ReadMaxRentalAmount(string application_number)
		{
			// If the read fails and the handler returns, the caller receives 0, not an error.
			decimal retValue = 0;
			try
			{
				retValue = ((DDLetterPrintingPO)this.PO).ReadMaxRentalAmountPO(application_number);
			}
			catch (Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}
			return retValue;
		}
		
		/// <summary>
		/// Verify Bank Association With FC
		/// </summary>
		public string VerifyBankAssociationWithFC()
		{
			// The same literal is passed to the persistence call below and is also the value
			// returned if that call fails and the handler returns.
			string retValue = "F";
			
			try
			{
				retValue = ((DDLetterPrintingPO)this.PO).VerifyBankAssociationWithFCPO("F");
			}
			catch (Exception exp)
			{
				ExceptionHandler.HandleException(exp, "BusinessPolicy");
			}

			return retValue;
		}

		/// <summary>
		/// Finalizer
		/// </summary>
		~DDLetterPrintingBO()
		{
			// Passing false makes the release block below skip its work, so the finalizer releases
			// nothing itself.
			Dispose(false);
		}

		/// <summary>
		/// Releases the persistence object
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// Stops the finalizer from running once resources are released explicitly.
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
				// Uses a safe cast, so a persistence object that is not IDisposable is only
				// dropped, not disposed.
				IDisposable disposablePO = this.PO as IDisposable;
				if (disposablePO != null)
				{
					disposablePO.Dispose();
				}
				// Nulling the field makes a second Dispose call a no-op, because the null check
				// above then fails.
				this.PO = null;
			}
		}
	}
}
