/*
 * Refreshes the exposure data for a loan application's applicants. For each active applicant it
 * builds an ExposureSearchParams from the applicant rows and clears that applicant's earlier
 * search rows. It then reruns the blacklist, CAP and CMS searches through the ExposureSearchPO
 * kept in PO, and stamps each newly returned row with the application number, applicant code and
 * running line numbers. Next it flags which found exposures are billable or contingent, using two
 * hashtables shared across all applicants of one run, and sets blacklist flags on the applicant
 * detail rows. The order EmptyExposureEntity, SetExposureEntity, SelectBillableExposure matters,
 * because stamping picks up rows whose APPLICATION_NUMBER is still null.
 */
using System;
using System.Data;
using System.Collections;
using CAP.Business.Contracts;
using CAP.Business.Contracts.Proposal;
using Cap.Business.Components.Common;
using Cap.Infrastructure;
using Cap.Infrastructure.Entities;
using Cap.Infrastructure.Entities.Proposal;
using Cap.Infrastructure.Entities.Exposure;
using Cap.Infrastructure.Entities.TypedDataSets.Proposal;
using Cap.Infrastructure.Entities.TypedDataSets.FinancialAnalysis;
using Cap.Persistence.Components.Exposure;
using Cap.Exceptions;
using SolvaBex.Core.Entities.Collection;
using NFS.Persistence.DAL.Proposal;

namespace Cap.Business.Components.Exposure
{
    /// <summary>
    /// Holds one search object in PO for its whole life; every search method casts PO to
    /// ExposureSearchPO, so PO must be set and not yet disposed when any search runs.
    /// </summary>
    public class ExposureBO : BusinessObject , IDisposable 
    {
        public ExposureBO() 
        {
            // Dispose sets PO back to null, so this instance must not be used for searches after
            // it is disposed.
            PO = new ExposureSearchPO();
        }

        /// <summary>
        /// Copies an individual applicant's ID and names into SearchParams.
        /// SearchParams.IdentificationCode must already be set, and it is put unquoted into the
        /// filter, so it must be a numeric string.
        /// </summary>
        private void SetIndividualExposureParams(ExposureSearchParams SearchParams, ApplicantEntity objApplicant) 
        {
            // Indexing [0] needs at least one current detail row with this code; if none matches,
            // the array access throws IndexOutOfRangeException.
            APPLICANT_DETAILRow drAppli = (APPLICANT_DETAILRow) 
                objApplicant.ApplicantDetail.Select(" IDENTIFICATION_CODE=" + 
                SearchParams.IdentificationCode,"",DataViewRowState.CurrentRows)[0];

            // The ID type and number are copied only as a pair, so a row with just one of them
            // leaves both search fields as they were.
            if(!drAppli.IsID_CARD_NBRNull() && !drAppli.IsID_CARD_TYPNull() ) {
                SearchParams.IDType = drAppli.ID_CARD_TYP;
                SearchParams.IDNumber = drAppli.ID_CARD_NBR;
            }

            if(!drAppli.IsFIRST_NAME_THAINull())
                SearchParams.LocalName = drAppli.FIRST_NAME_THAI;


            if(!drAppli.IsFIRST_NAME_ENGNull())
                SearchParams.FirstName = drAppli.FIRST_NAME_ENG;

            if(!drAppli.IsLAST_NAME_ENGNull())
                SearchParams.LastName = drAppli.LAST_NAME_ENG;
        }

        /// <summary>
        /// Copies a company applicant's registration number and names into SearchParams; the
        /// company registration number becomes IDNumber and no IDType is set.
        /// </summary>
        private void SetCompanyExposureParams(ExposureSearchParams SearchParams, ApplicantEntity objApplicant) 
        {
            // As with individuals, this needs a current company row for the code, or the [0] index
            // throws.
            COMPANY_DETAILRow drCompany = (COMPANY_DETAILRow) 
                objApplicant.CompanyDetail.Select(" IDENTIFICATION_CODE=" + 
                SearchParams.IdentificationCode,"",DataViewRowState.CurrentRows)[0];

            if(!drCompany.IsREGESTRATION_NONull())
                SearchParams.IDNumber = drCompany.REGESTRATION_NO;

            if(!drCompany.IsCOMPANY_NAME_THAINull())
                SearchParams.LocalName = drCompany.COMPANY_NAME_THAI;

            if(!drCompany.IsCOMPANY_NAME_ENGNull()) 
                SearchParams.FirstName = drCompany.COMPANY_NAME_ENG;
        }

        /// <summary>
        /// Works out the role code from the applicant type row. A MAIN_APPLICANT of "Y" gives "B".
        /// Any other non-null MAIN_APPLICANT falls through to "U". A null MAIN_APPLICANT gives "C"
        /// when APPLICANT_TYPE is set and "G" when it is null. SelectBillableExposure skips "G"
        /// applicants entirely.
        /// </summary>
        private string GetApplicantRoleInd( APPLICANT_TYPERow drAppType) 
        {
	        if(!drAppType.IsMAIN_APPLICANTNull()) 
            {
		        if(drAppType.MAIN_APPLICANT=="Y") 		
			        return "B";						// Borrower
	        } 
            else if(!drAppType.IsAPPLICANT_TYPENull()) 
		        return "C";								// Co-borrower
	        else 
		        return "G";								//Guarantor
            
            return "U";									// Unknown
        }

        /// <summary>
        /// The result decides whether the individual ("I") or company path is used in
        /// RecalculateExposure and SetNormalExposureParams.
        /// </summary>
        private string GetApplicantTypeInd( APPLICANT_TYPERow drAppType) 
        {
	        if(!drAppType.IsAPPLICANT_TYPENull())				
		        return drAppType.APPLICANT_TYPE;
        else 
		        return drAppType.GUARANTOR_TYPE;
        }

        /// <summary>
        /// Fills the five out values that the normal CAP and CMS searches take, resetting the three
        /// ID and name values first so nothing from the caller leaks through.
        /// </summary>
        private void SetNormalExposureParams(ExposureSearchParams SearchParams, 
            ref string oldIdNumber, 
            ref string newIdNumber,
            ref string name,
            ref string applicantTypeInd,
            ref string idType) 
        {
            oldIdNumber = string.Empty;
            newIdNumber = string.Empty;
            name = string.Empty;
            applicantTypeInd = SearchParams.ApplicantTypeInd; 
            idType = SearchParams.IDType;

            // Only "I" and "C" are accepted; any other type indicator reaches the throw at the
            // end.
            if(applicantTypeInd == "I") 
            {
		        // With ID type "00001", a 15-character number is treated as the old card format
		        // and converted to the new one, and an 18-character number goes the other way, so
		        // both formats are always searched.
		        if(idType == "00001" && SearchParams.IDNumber.Length == 15) 
                {
			        oldIdNumber = SearchParams.IDNumber;
			        newIdNumber = IDCardRules.ConvertToNewCardNumber(oldIdNumber);
		        } 
                else if(idType == "00001" && SearchParams.IDNumber.Length == 18) 
                {
			        newIdNumber = SearchParams.IDNumber;
			        oldIdNumber = IDCardRules.ConvertToOldCardNumber(newIdNumber);
		        } 
                else 
                {
			        // Any other ID type or length searches with the same number as both old and
			        // new.
			        newIdNumber = SearchParams.IDNumber;
			        oldIdNumber = SearchParams.IDNumber;
		        }

                // The local-language name wins; the other name is used only when LocalName is
                // exactly empty.
                if(SearchParams.LocalName != string.Empty)
                    name = SearchParams.LocalName;
                else
                    name = SearchParams.EnglishName;
            } 
            else if(applicantTypeInd == "C") 
            {
		        // Companies search by a single number, so newIdNumber stays empty.
		        oldIdNumber = SearchParams.IDNumber;
                if(SearchParams.LocalName != string.Empty)
                    name = SearchParams.LocalName;
                else
                    name = SearchParams.FirstName;
            } 
            else 
		        throw new Exception("applicantTypeInd should be set/valid before this function is called");
        }


        /// <summary>
        /// Gives the blacklist rows just returned by the search their application keys and line
        /// numbers, continuing after the applicant's highest existing LINE_NBR.
        /// </summary>
        private void UpdateBlacklist(ExposureSearchParams SearchParams, ExposureEntity objExposure) {
		    // Update Blacklist data with related information
		    int lineNbr = 0;
		    // Compute returns DBNull when no numbered row exists for this applicant, leaving
		    // lineNbr at 0. Example: existing max 3 and two new rows gives 4 and 5; no existing
		    // rows gives 1 and 2.
		    object o = objExposure.ApplicantBlackList.Compute("MAX(LINE_NBR)"," LINE_NBR IS NOT NULL AND IDENTIFICATION_CODE="+SearchParams.IdentificationCode);
		    if(o != System.DBNull.Value)
			    lineNbr = int.Parse(o.ToString());
		
		    // New rows are found by their null APPLICATION_NUMBER, not by applicant, so this must
		    // run straight after the search that added them, before another applicant's search
		    // adds more.
		    DataRow [] drs = objExposure.ApplicantBlackList.Select(" APPLICATION_NUMBER IS NULL ","",DataViewRowState.CurrentRows);
		    for(int i =0 ; i < drs.Length; i++) {
			    drs[i]["APPLICATION_NUMBER"] = SearchParams.ApplicationNumber;
			    drs[i]["IDENTIFICATION_CODE"] = SearchParams.IdentificationCode;
			    drs[i]["LINE_NBR"] = lineNbr + i + 1;
			    drs[i]["APPLICANT_TYPE_IND"] = SearchParams.ApplicantTypeInd;
			    drs[i]["APPLICANT_ROLE_IND"] = SearchParams.ApplicantRoleInd;
			    drs[i]["SEARCH_MODULE_IND"] = SearchParams.SearchModuleInd;
			    drs[i]["SEARCHED_BY"] = SearchParams.SearchedBy;
		    }
	    }

        /// <summary>
        /// Stamps the CAP rows just returned by a search. ExposureType is upper-cased into
        /// EXP_TYPE_IND; callers pass "N" for normal and "A" for additional searches.
        /// </summary>
        private void UpdateCAPExposure(ExposureSearchParams SearchParams, ExposureEntity objExposure, string ExposureType) 
        {
		    // Update CAP exposure data with related information
		    int lineNbr = 0;
		    // Same DBNull rule as the blacklist: with no numbered rows the count starts from 0.
		    object o = objExposure.CAPExposure.Compute("MAX(LINE_NBR)"," LINE_NBR IS NOT NULL AND IDENTIFICATION_CODE="+SearchParams.IdentificationCode);
		    if(o != System.DBNull.Value)
			    lineNbr = int.Parse(o.ToString());
		
		    // Picks only rows not yet stamped, so rows kept from earlier searches keep their
		    // numbers.
		    DataRow [] drs = objExposure.CAPExposure.Select(" APPLICATION_NUMBER IS NULL ","",DataViewRowState.CurrentRows);

            // IdentificationCode is compared as the string "1", which is what RecalculateExposure
            // produces from the integer code.
            if(SearchParams.IdentificationCode=="1")
            {
                for(int i =0 ; i < drs.Length; i++) 
                {
                    drs[i]["APPLICATION_NUMBER"] = SearchParams.ApplicationNumber;
                    drs[i]["IDENTIFICATION_CODE"] = SearchParams.IdentificationCode;
                    // For applicant 1 the new CAP rows are numbered from the current maximum plus
                    // 2, not plus 1: line 1 is the application's own facility row (FACILITY_TYPE_IND
                    // "T"), added when the proposal is saved. The other applicants, and the CMS and
                    // blacklist tables, start at maximum plus 1.
                    drs[i]["LINE_NBR"] = lineNbr + i + 2;
                    // Example: with an existing maximum of 1 and two new rows, they get 3 and 4.
                    drs[i]["APPLICANT_TYPE_IND"] = SearchParams.ApplicantTypeInd;
                    drs[i]["APPLICANT_ROLE_IND"] = SearchParams.ApplicantRoleInd;
                    // New rows start as not exposed; SelectBillableExposure may later set
                    // IS_EXPOSED_IND to "T".
                    drs[i]["IS_EXPOSED_IND"] = "F";
				    drs[i]["EXP_TYPE_IND"] = ExposureType.ToUpper();
                    // FACILITY_TYPE_IND "P" together with EXP_TYPE_IND is what EmptyExposureEntity
                    // filters on, so these rows are cleared on the next recalculation while "T"
                    // rows stay.
                    drs[i]["FACILITY_TYPE_IND"] = "P";
                }
            }
            else
            {
                for(int i =0 ; i < drs.Length; i++) 
                {
                    drs[i]["APPLICATION_NUMBER"] = SearchParams.ApplicationNumber;
                    drs[i]["IDENTIFICATION_CODE"] = SearchParams.IdentificationCode;
                    drs[i]["LINE_NBR"] = lineNbr + i + 1;
                    drs[i]["APPLICANT_TYPE_IND"] = SearchParams.ApplicantTypeInd;
                    drs[i]["APPLICANT_ROLE_IND"] = SearchParams.ApplicantRoleInd;
                    drs[i]["IS_EXPOSED_IND"] = "F";
                    drs[i]["EXP_TYPE_IND"] = ExposureType.ToUpper();
                    drs[i]["FACILITY_TYPE_IND"] = "P";
                }
            }
	    }

        /// <summary>
        /// Stamps the CMS rows just returned by a search, numbering from the applicant's current
        /// maximum plus 1 and using the same "P" and "F" markers as the CAP rows.
        /// </summary>
        private void UpdateCMSExposure(ExposureSearchParams SearchParams, ExposureEntity objExposure,string ExposureType) 
        {
		    // Update CMS exposure data with related information
		    int lineNbr = 0;
		    object o = objExposure.CMSExposure.Compute("MAX(LINE_NBR)"," LINE_NBR IS NOT NULL AND IDENTIFICATION_CODE="+SearchParams.IdentificationCode);
		    if(o != System.DBNull.Value)
			    lineNbr = int.Parse(o.ToString());
		
		    // As with CAP, only unstamped rows are touched, so the CMS search must come right
		    // before this call.
		    DataRow [] drs = objExposure.CMSExposure.Select(" APPLICATION_NUMBER IS NULL ","",DataViewRowState.CurrentRows);
		    for(int i =0 ; i < drs.Length; i++) 
            {
			    drs[i]["APPLICATION_NUMBER"] = SearchParams.ApplicationNumber;
			    drs[i]["IDENTIFICATION_CODE"] = SearchParams.IdentificationCode;
			    drs[i]["LINE_NBR"] = lineNbr + i + 1;
			    drs[i]["APPLICANT_TYPE_IND"] = SearchParams.ApplicantTypeInd;
			    drs[i]["APPLICANT_ROLE_IND"] = SearchParams.ApplicantRoleInd;
                drs[i]["IS_EXPOSED_IND"] = "F";
                drs[i]["EXP_TYPE_IND"] = ExposureType.ToUpper();
                drs[i]["FACILITY_TYPE_IND"] = "P";
		    }
	    }

	    /// <summary>
	    /// Runs the CAP and then the CMS individual-applicant search, both filling the caller's
	    /// DataSet; nothing is stamped or flagged afterwards.
	    /// </summary>
	    public void GetIndividualExposure(string ApplicationNumber, string OLD_ID, string New_ID,int identificationCode, DataSet ds) 
	    {
		    ((ExposureSearchPO)PO).SearchCAPAPPINDExposure(ApplicationNumber,OLD_ID,New_ID,identificationCode,ds, null);
		    ((ExposureSearchPO)PO).SearchCMSAPPINDExposure(ApplicationNumber,OLD_ID,New_ID,identificationCode,ds, null); 
	    }

	    /// <summary>
	    /// Company counterpart of GetIndividualExposure: the CAP and then the CMS company search
	    /// fill the same DataSet.
	    /// </summary>
	    public void GetCompanyExposure(string ApplicationNumber, string OLD_ID, string New_ID,int identificationCode, DataSet ds) 
	    {
		    ((ExposureSearchPO)PO).SearchCAPAPPCOMExposure(ApplicationNumber , OLD_ID , New_ID,identificationCode,ds, null); 
		    ((ExposureSearchPO)PO).SearchCMSAPPCOMExposure(ApplicationNumber, OLD_ID , New_ID,identificationCode,ds, null); 
	    }

        /// <summary>
        /// Reruns all searches for one applicant, or for every applicant when identificationCode is
        /// -1. Each applicant's old normal rows and blacklist rows are cleared first. copyCase sets
        /// SearchCurrentApplication, which changes the application number the CAP search is given.
        /// </summary>
        public void RecalculateExposure(string ApplicationNumber, ApplicantEntity objApplicant,bool copyCase, int identificationCode) 
        {
            ExposureSearchConfigurations ConfigParams = new ExposureSearchConfigurations();
            ConfigParams.EmptyCAPExposure = true;
            ConfigParams.EmptyCMSExposure = true;
            ConfigParams.EmptyBlacklist = true;

            ConfigParams.SearchCAP = true;
            ConfigParams.SearchCMS = true;
            ConfigParams.SearchBlacklist = true;

            ConfigParams.SearchCurrentApplication = copyCase;

            APPLICANT_TYPERow[] appDataRows;

            ExposureSearchParams SearchParams;
            // The two hashtables are made once per call and shared by every applicant, so an
            // application or contract already flagged for one applicant is not flagged again for a
            // later one.
            Hashtable expTable = new Hashtable();
            Hashtable contingentTable = new Hashtable();

            if (identificationCode == -1)
                appDataRows = (APPLICANT_TYPERow[])objApplicant.ApplicantType.Select("", "", DataViewRowState.CurrentRows);
            else
                appDataRows = (APPLICANT_TYPERow[])objApplicant.ApplicantType.Select("IDENTIFICATION_CODE=" + identificationCode.ToString(), "", DataViewRowState.CurrentRows);

            foreach (APPLICANT_TYPERow drAppType in appDataRows)
            {
                // A null or "F" inactive indicator counts as active; any other value skips the
                // applicant.
                if (drAppType.IsIS_INACTIVE_INDNull() || drAppType.IS_INACTIVE_IND == "F")
                {
                    SearchParams = new ExposureSearchParams();
                    SearchParams.ApplicationNumber = ApplicationNumber;
                    SearchParams.IdentificationCode = drAppType.IDENTIFICATION_CODE.ToString();
                    SearchParams.ApplicantTypeInd = this.GetApplicantTypeInd(drAppType);
                    SearchParams.ApplicantRoleInd =this.GetApplicantRoleInd(drAppType);
                    // Anything other than "I", including a type taken from GUARANTOR_TYPE, uses
                    // the company detail table.
                    if (SearchParams.ApplicantTypeInd == "I")
                        this.SetIndividualExposureParams(SearchParams, objApplicant);
                    else
                        this.SetCompanyExposureParams(SearchParams, objApplicant);

                    // Must be set before emptying and searching: both throw when EmptyBlacklist or
                    // SearchBlacklist is on and SearchModuleInd is empty, and the value also
                    // filters which blacklist rows are deleted.
                    SearchParams.SearchModuleInd = "P";
                    // Emptying comes first so the old rows are gone before new ones are added and
                    // numbered; flagging comes last so it sees the fresh rows.
                    this.EmptyExposureEntity(ConfigParams,SearchParams, objApplicant.ExposureData);
                    this.SetExposureEntity(ConfigParams,SearchParams, objApplicant.ExposureData);
                    this.SelectBillableExposure(SearchParams, objApplicant.ExposureData, expTable, contingentTable);

                    // Runs after the searches so the blacklist flags reflect the rows just found.
                    this.SetApplicantBlacklist(SearchParams, objApplicant);
                }
            }
        }

        /// <summary>
        /// Sets the applicant's blacklist flags from whether any current blacklist row exists for
        /// its code. Rows found give BLACKLIST_IND "T" and BLACKLIST_NORECORD_IND "F"; no rows give
        /// the reverse. Only the first matching detail row is updated, and nothing changes when no
        /// detail row exists.
        /// </summary>
        private void SetApplicantBlacklist(ExposureSearchParams SearchParams, ApplicantEntity objApplicant) 
        {
            bool blacklistIND = false;

            DataRow[] drs = objApplicant.ExposureData.ApplicantBlackList.Select("IDENTIFICATION_CODE=" + SearchParams.IdentificationCode, "", DataViewRowState.CurrentRows);
            if (drs.Length != 0)
                blacklistIND = true;

            if (SearchParams.ApplicantTypeInd == "I")
            {
                APPLICANT_DETAILRow[] appliDRs =
                   (APPLICANT_DETAILRow[])objApplicant.ApplicantDetail.Select("IDENTIFICATION_CODE=" +
                    SearchParams.IdentificationCode, "", DataViewRowState.CurrentRows);

                if (appliDRs.Length != 0)
                {
                    if (blacklistIND)
                    {
                        appliDRs[0].BLACKLIST_IND = "T";
                        appliDRs[0].BLACKLIST_NORECORD_IND = "F";
                    }
                    else
                    {
                        appliDRs[0].BLACKLIST_IND = "F";
                        appliDRs[0].BLACKLIST_NORECORD_IND = "T";
                    }
                }
            }
            else
            {
                //Company
                COMPANY_DETAILRow[] comDRs =
                    (COMPANY_DETAILRow[])objApplicant.CompanyDetail.Select("IDENTIFICATION_CODE=" +
                    SearchParams.IdentificationCode, "", DataViewRowState.CurrentRows);

                if (comDRs.Length != 0)
                {
                    if (blacklistIND)
                    {
                        comDRs[0].BLACKLIST_IND = "T";
                        comDRs[0].BLACKLIST_NORECORD_IND = "F";
                    }
                    else
                    {

                        comDRs[0].BLACKLIST_IND = "F";
                        comDRs[0].BLACKLIST_NORECORD_IND = "T";
                    }
                }
            }
        }

        /// <summary>
        /// Runs the searches chosen in ConfigParams for one applicant and stamps each result set
        /// straight after its search. This matters because stamping finds new rows by their null
        /// APPLICATION_NUMBER.
        /// </summary>
        public void SetExposureEntity(ExposureSearchConfigurations ConfigParams,
            ExposureSearchParams SearchParams, 
            ExposureEntity objExposure) 
        {
            // These three values feed every filter and stamp below, so an empty one stops the
            // search before anything is added.
            if(SearchParams.ApplicationNumber == string.Empty ||
	            SearchParams.IdentificationCode == string.Empty ||
	            SearchParams.ApplicantTypeInd == string.Empty) 
	            throw new Exception("Important Search Parameters are not set");

	        // Normal Exposure Section
	        if(ConfigParams.SearchNormalExposure) 
            {
		        string oldIdNumber=string.Empty,newIdNumber=string.Empty,name=string.Empty;
                string applicantTypeInd = string.Empty, idType = string.Empty;

		        this.SetNormalExposureParams(SearchParams, ref oldIdNumber,
			        ref newIdNumber,
			        ref name,
			        ref applicantTypeInd,
			        ref idType);

        		// The blacklist search passes the raw LocalName and EnglishName rather than the
        		// single name chosen by SetNormalExposureParams.
        		if(ConfigParams.SearchBlacklist) 
                {
                    if (SearchParams.SearchModuleInd == string.Empty)
                        throw new Exception("SearchModuleInd cannot be empty in this context");

                    
                    ((ExposureSearchPO)this.PO).SearchBlacklist(oldIdNumber, 
                        newIdNumber,
                        SearchParams.LocalName, 
                        SearchParams.EnglishName, 
                        objExposure.DataSource, null); 

                    this.UpdateBlacklist(SearchParams, objExposure); 
	            }

	            if(ConfigParams.SearchCAP) 
                {
			     
			        // When SearchCurrentApplication is on, "-1" is passed in place of the
			        // application number.
			        if(!ConfigParams.SearchCurrentApplication) 
				        ((ExposureSearchPO)this.PO).SearchCAPExposure(
					        SearchParams.ApplicationNumber,
					        applicantTypeInd,
					        oldIdNumber,
					        newIdNumber, 
					        name,idType,
					        objExposure.DataSource, null);
			        else 
				        ((ExposureSearchPO)this.PO).SearchCAPExposure("-1",
					        applicantTypeInd,
					        oldIdNumber, 
					        newIdNumber,
					        name, 
					        idType,
					        objExposure.DataSource,null);

			        // Normal results are stamped "N", matching the EXP_TYPE_IND 'N' filters in
			        // EmptyExposureEntity and SelectBillableExposure.
			        UpdateCAPExposure(SearchParams, objExposure,"N");
	            }

	            if(ConfigParams.SearchCMS) 
                {
		            ((ExposureSearchPO)this.PO).SearchCMSExposure(
			            applicantTypeInd,
			            oldIdNumber, 
			            newIdNumber,
			            name, 
			            idType,
			            objExposure.DataSource,null);

		            // CMS normal results get the same "N" stamp as the CAP ones.
		            UpdateCMSExposure(SearchParams, objExposure,"N");
	            }
            }

        	// Additional Exposure Section
	        if(ConfigParams.SearchAdditionalExposure && SearchParams.IdentificationCode == "1") 
            {
		        if(ConfigParams.SearchCAPAdditional) 
                {
			        ((ExposureSearchPO)this.PO).SearchCAPAdditionalExposure(
				        SearchParams.ApplicationNumber,
				        SearchParams.ApplicantTypeInd,
				        SearchParams.EmployerName, 
				        SearchParams.ResidenceTelephone,
				        SearchParams.MobileTelephone,
				        objExposure.DataSource,null);

			        // Additional results are stamped "A", so SelectBillableExposure, which reads
			        // only 'N' rows, never flags them.
			        UpdateCAPExposure(SearchParams, objExposure,"A");
		        }

                if (ConfigParams.SearchCMSAdditional)
                {
                    ((ExposureSearchPO)this.PO).SearchCMSAdditionalExposure(
                        SearchParams.ApplicantTypeInd,
                        SearchParams.EmployerName,
                        SearchParams.ResidenceTelephone,
                        SearchParams.MobileTelephone,
                        objExposure.DataSource, null);

                    this.UpdateCMSExposure(SearchParams, objExposure, "A");
                }
            }
        }

        /// <summary>
        /// Runs the same per-applicant cycle as RecalculateExposure, but reads the search details
        /// from financial analysis applicant rows. Type and role indicators are taken as stored,
        /// and SearchedBy is recorded on the blacklist rows.
        /// </summary>
        public void SetExposureEntity(ExposureSearchConfigurations ConfigParams, string searchedBy, FA_APPLICANT_DETAILDataTable dtApplicant,
           ExposureEntity objExposure)
        {

            ExposureSearchParams SearchParams;
            // Shared across all applicants in this call for the same duplicate check as in
            // RecalculateExposure.
            Hashtable expTable = new Hashtable();
            Hashtable contingentTable = new Hashtable();
            foreach (FA_APPLICANT_DETAILRow drApplicant in (FA_APPLICANT_DETAILRow[])dtApplicant.Select("", "", DataViewRowState.CurrentRows))
            {
                if (drApplicant.IsIS_INACTIVE_INDNull() || drApplicant.IS_INACTIVE_IND == "F")
                {

                    SearchParams = new ExposureSearchParams();
                    SearchParams.ApplicationNumber = drApplicant.APPLICATION_NUMBER;
                    SearchParams.IdentificationCode = drApplicant.IDENTIFICATION_CODE.ToString();
                    SearchParams.ApplicantTypeInd = drApplicant.APPLICANT_TYPE_IND;
                    SearchParams.ApplicantRoleInd = drApplicant.APPLICANT_ROLE_IND;

                    if (!drApplicant.IsFIRST_NAMENull())
                        SearchParams.FirstName = drApplicant.FIRST_NAME;

                    if (!drApplicant.IsMIDDLE_NAMENull())
                        SearchParams.MiddleName = drApplicant.MIDDLE_NAME;

                    if (!drApplicant.IsLAST_NAMENull())
                        SearchParams.LastName = drApplicant.LAST_NAME;

                    if (!drApplicant.IsLOCAL_NAMENull())
                        SearchParams.LocalName = drApplicant.LOCAL_NAME;

                    if (!drApplicant.IsID_NUMBERNull())
                        SearchParams.IDNumber = drApplicant.ID_NUMBER;

                    if (!drApplicant.IsID_TYPENull())
                        SearchParams.IDType = drApplicant.ID_TYPE;

                    if (!drApplicant.IsEMPLOYER_NAMENull())
                        SearchParams.EmployerName = drApplicant.EMPLOYER_NAME;

                    if (!drApplicant.IsRESIDENCE_TELEPHONENull())
                        SearchParams.ResidenceTelephone = drApplicant.RESIDENCE_TELEPHONE;

                    if (!drApplicant.IsMOBILE_TELEPHONENull())
                        SearchParams.MobileTelephone = drApplicant.MOBILE_TELEPHONE;

                    SearchParams.SearchedBy = searchedBy;
                    SearchParams.SearchModuleInd = "P";

                    // Clears the old rows and then searches, so the line numbers continue only
                    // from rows that were kept.
                    this.EmptyExposureEntity(ConfigParams, SearchParams, objExposure);
                    this.SetExposureEntity(ConfigParams, SearchParams, objExposure);
                    // Billable flagging is skipped whenever additional exposure is searched in
                    // this run.
                    if (!ConfigParams.SearchAdditionalExposure)
                        this.SelectBillableExposure(SearchParams, objExposure, expTable, contingentTable);
                }
            }
        }

        /// <summary>
        /// Deletes this applicant's earlier search rows from each table whose Empty flag is set.
        /// CAP and CMS rows must also have FACILITY_TYPE_IND 'P', so facility rows marked "T"
        /// survive. DataRow.Delete removes rows that were added and not yet accepted, and marks the
        /// others as deleted.
        /// </summary>
        public void EmptyExposureEntity(ExposureSearchConfigurations ConfigParams,
            ExposureSearchParams SearchParams,
            ExposureEntity objExposure) 
        {
            DataRow[] drs;


            if(SearchParams.IdentificationCode == string.Empty) 
	            throw new Exception("Identification Code cannot be empty");

	        if(ConfigParams.EmptyBlacklist) 
            {
                if (SearchParams.SearchModuleInd == string.Empty)
                    throw new Exception("SearchModuleInd cannot be empty in this context");

		        // Blacklist rows are removed only for the current SearchModuleInd, so rows written
		        // under another module value are kept.
		        drs = objExposure.ApplicantBlackList.Select(" IDENTIFICATION_CODE=" + SearchParams.IdentificationCode + " AND SEARCH_MODULE_IND='" + SearchParams.SearchModuleInd + "'","",DataViewRowState.CurrentRows);
		        foreach(DataRow dr in drs) 
			        dr.Delete();
	        }

	        if(ConfigParams.EmptyCAPExposure) 
            {
                drs = objExposure.CAPExposure.Select(" IDENTIFICATION_CODE=" + SearchParams.IdentificationCode + " AND EXP_TYPE_IND='N' AND FACILITY_TYPE_IND='P' " ,"",DataViewRowState.CurrentRows);

                foreach(DataRow dr in drs) 
			        dr.Delete();
	        }

	        if(ConfigParams.EmptyCAPAdditionalExposure) {
		        drs = objExposure.CAPExposure.Select(" IDENTIFICATION_CODE=" + SearchParams.IdentificationCode + " AND EXP_TYPE_IND='A' AND FACILITY_TYPE_IND='P' " ,"",DataViewRowState.CurrentRows);
		        foreach(DataRow dr in drs) 
			        dr.Delete();
	        }

	        if(ConfigParams.EmptyCMSExposure) 
            {
		        drs = objExposure.CMSExposure.Select(" IDENTIFICATION_CODE=" + SearchParams.IdentificationCode + " AND EXP_TYPE_IND='N' AND FACILITY_TYPE_IND='P' " ,"",DataViewRowState.CurrentRows);
		        foreach(DataRow dr in drs) 
			        dr.Delete();
	        }

	        if(ConfigParams.EmptyCMSAdditionalExposure) 
            {
		        drs = objExposure.CMSExposure.Select(" IDENTIFICATION_CODE=" + SearchParams.IdentificationCode + " AND EXP_TYPE_IND='A' AND FACILITY_TYPE_IND='P' " ,"",DataViewRowState.CurrentRows);
		        foreach(DataRow dr in drs) 
			        dr.Delete();
	        }
        }

        /// <summary>
        /// Marks CAP and CMS rows of a non-guarantor applicant as exposed or contingent. Each
        /// application or contract number is counted once across the shared tables: the first
        /// qualifying row gets the flag and later duplicates are left alone.
        /// </summary>
        public void SelectBillableExposure(ExposureSearchParams SearchParams, 
	        ExposureEntity objExposure, 
	        Hashtable expTable, 
	        Hashtable conTable) 
        {
		    // Guarantor applicants get no rows flagged at all.
		    if(SearchParams.ApplicantRoleInd != "G")  
            {
			    foreach(DataRow drcap in objExposure.CAPExposure.Select(
				    "EXP_TYPE_IND='N' AND IDENTIFICATION_CODE=" + SearchParams.IdentificationCode,"",DataViewRowState.CurrentRows)) 
				    {
					    // A null EXP_INACTIVE_IND counts as active, the same as "F".
					    if(drcap["EXP_INACTIVE_IND"] == System.DBNull.Value || (string) drcap["EXP_INACTIVE_IND"] == "F")  
					    {
						    // A CAP row qualifies when it is a facility row ("T") or its
						    // application status is "01" or "03".
						    if( ((string) drcap["FACILITY_TYPE_IND"] == "T") 
							    || ((string) drcap["APPLICATION_STATUS_CDE"] == "01") 
							    || ((string) drcap["APPLICATION_STATUS_CDE"] == "03")) 
						    {
							    // The exposure's own role decides the flag: non-guarantor rows
							    // become exposed and system-identified, and guarantor rows become
							    // contingent.
							    if(((string)drcap["EXP_APPLICANT_ROLE_IND"] != "G"))  
							    {
								    if(!expTable.Contains(((string) drcap["EXP_APPLICATION_NUMBER"]))) 
								    {
									    drcap["IS_EXPOSED_IND"] = "T";
									    drcap["SYS_IDENTIFIED_IND"] = "T";
									    expTable.Add(((string) drcap["EXP_APPLICATION_NUMBER"]),1);
								    }
							    } 
							    else 
							    {
								    if(!conTable.Contains(((string) drcap["EXP_APPLICATION_NUMBER"]))) 
								    {
									    drcap["IS_CONTINGENT_IND"] = "T";
									    conTable.Add(((string) drcap["EXP_APPLICATION_NUMBER"]),1);
								    }
							    }
						    }
					    }
				    }

			    // CAP application numbers and CMS contract numbers go into the same two
			    // hashtables, so one key found in both tables is flagged only on the first row
			    // seen, the CAP one.
			    foreach(DataRow drcms in objExposure.CMSExposure.Select("EXP_TYPE_IND='N' AND IDENTIFICATION_CODE=" + SearchParams.IdentificationCode,"",DataViewRowState.CurrentRows)) 
                {
				    if(drcms["EXP_INACTIVE_IND"] == System.DBNull.Value || (string) drcms["EXP_INACTIVE_IND"] == "F")  
                    {
					    // A CMS contract qualifies only when LIVE_STS is "L" and its status is
					    // none of the listed codes.
					    if ( ((string) drcms["LIVE_STS"] == "L") 
						    && ((string) drcms["CONTRACT_STATUS_CDE"] != "04") // WRT OFF
						    && ((string) drcms["CONTRACT_STATUS_CDE"] != "05") // WRT OFF
						    && ((string) drcms["CONTRACT_STATUS_CDE"] != "39") // FWRD SELL
						    && ((string) drcms["CONTRACT_STATUS_CDE"] != "105") // NPA WRT OFF
						    && ((string) drcms["CONTRACT_STATUS_CDE"] != "13") // SUSPENSE 0 INST.
						    && ((string) drcms["CONTRACT_STATUS_CDE"] != "14")) 
						    {
							    if((string)drcms["EXP_APPLICANT_ROLE_IND"] !=  "G" ) 
							    {
								    if(!expTable.Contains(((string) drcms["CONTRACT_NUMBER"]))) 
								    {
									    drcms["IS_EXPOSED_IND"] = "T";
									    drcms["SYS_IDENTIFIED_IND"] = "T";
									    expTable.Add(((string) drcms["CONTRACT_NUMBER"]),1);
								    }
							    } 
							    else 
							    {
								    if(!conTable.Contains(((string) drcms["CONTRACT_NUMBER"]))) 
								    {
									    drcms["IS_CONTINGENT_IND"] = "T";
									    conTable.Add(((string) drcms["CONTRACT_NUMBER"]),1);
								    }
							    }
						    }
				    }
			    }
		    }
        }

        /// <summary>
        /// Returns the CAP additional-exposure collection from a new CAPEXPOSUREPO. Any exception
        /// goes to ExceptionHandler under "BusinessPolicy", and the method returns null if the
        /// handler does not rethrow.
        /// </summary>
        public GenericCollection<CAPEXPOSURE> SearchCAPAdditionalExposure (AdditionalExposureRequest request) 
        {
            try
            {
                CAPEXPOSUREPO CapExp = new CAPEXPOSUREPO(null);
                Hashtable codes = new Hashtable();
                return CapExp.SearchCAPAdditionalExposure(codes);
            
            
            }
            catch (Exception Exp)
            {
                ExceptionHandler.HandleException(Exp, "BusinessPolicy");
            }
            return null;
        }

         /// <summary>
         /// CMS counterpart of SearchCAPAdditionalExposure, with the same exception handling and
         /// the same null result when the handler returns.
         /// </summary>
         public GenericCollection<CMSEXPOSURE> SearchCMSAdditionalExposure (AdditionalExposureRequest request) 
        {
            try
            {
                CMSEXPOSUREPO CmsExp = new CMSEXPOSUREPO(null);
                Hashtable codes = new Hashtable();
                return CmsExp.SearchCMSAdditionalExposure(codes);
            
                
            }
            catch (Exception Exp)
            {
                ExceptionHandler.HandleException(Exp, "BusinessPolicy");
            }
            return null;
        }

        #region Dispose

        /// <summary>
        /// The finalizer calls Dispose(false), which does nothing, because PO is a managed object
        /// and may already have been finalized.
        /// </summary>
        ~ExposureBO() 
        {
            Dispose(false);
        }

        // It is use to implement the IDisposable interface
        public void Dispose() 
        {
            // Disposes PO and then suppresses finalization, since nothing is left for the
            // finalizer to do.
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        // IDisposable.Dispose implementation Dispose(true)
        protected virtual void Dispose(bool disposing) 
        {
            // Setting PO to null after disposing it makes a second Dispose call do nothing.
            if (disposing) 
            {
                if(this.PO != null) 
                {
                    ((ExposureSearchPO)this.PO).Dispose();
                    this.PO = null;
                }
            } 
        }

        #endregion
    
    }
}
