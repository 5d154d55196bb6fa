/*
 * Provides the business layer for applications and their applicant, vehicle, contract and exposure
 * data. Most public methods follow one pattern: create or reuse a persistence object, forward the
 * arguments, and pass any exception to ExceptionHandler.HandleException with the "BusinessPolicy"
 * policy before returning a default value. The class handles two entity families: DataSet-backed
 * entities from Cap.Infrastructure, written through the inherited PO, and list-based contract
 * entities, written through ProposalEntityPO. An insert first asks a QuotationToProposalConverter
 * for an application, quotation or template number, stamps that number into every row or item of
 * the entity, and only then writes. Several disposable persistence objects are kept in fields, and
 * Dispose releases the ones still set.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Cap.Persistence.Components;
using Cap.Persistence.Components.Proposal;
using Cap.Persistence.Components.ConfigParameters;
using Cap.Infrastructure.Entities.Proposal;
using Cap.Infrastructure.Caching;
using Cap.Exceptions;
using NFS.Persistence.DAL.Proposal;
using NFS.Persistence.DAL.ProposalDDL;
using NFS.Persistence.DAL.FinancialAnalysis;
using CAP.Business.Contracts.ProposalDDL;
using CAP.Business.Contracts.Proposal;
namespace Cap.Business.Components.Proposal
{
    public class ProposalBO : BusinessObject, IDisposable
    {
        /// <summary>
        /// Set only for the duration of ReadAddress, which disposes and clears it in its finally
        /// block; Dispose(bool) also releases it if it is still set.
        /// </summary>
        private Cap.Persistence.Components.Proposal.ProposalAddressPO proposalAddressPO;
        /// <summary>
        /// Each numbering method (SetProposalNo, SetQuotationNo, SetTemplateNo, GetProposalNo,
        /// ConvertQuotationToProposal) assigns a new converter here, uses it, then disposes and
        /// nulls it in finally. The field is therefore non-null only while one of those calls is
        /// running.
        /// </summary>
        private QuotationToProposalConverter QToPCpo;
        private BlackListSearchPO blacklistPo;
        /// <summary>
        /// Assigned by GetVatRate and disposed and cleared in that method's finally block.
        /// </summary>
        private ConfigParametersPO configPo;
        /// <summary>
        /// Reassigned with a new ExtensionNumberPO by CheckLicenseID, GetExtensionNumber and
        /// UpdateExtensionNumber; Dispose(bool) releases whichever instance the field holds at that
        /// time.
        /// </summary>
        private ExtensionNumberPO extNumberPO;

        /// <summary>
        /// Makes the inherited PO a ProposalPO. Many methods below cast PO back to ProposalPO, so
        /// PO must remain a ProposalPO until Dispose clears it.
        /// </summary>
        public ProposalBO()
        {
            PO = new ProposalPO();
        }
        /// <summary>
        /// Looks up the list-based entity by APPLICATION_NUMBER through ProposalEntityPO and
        /// returns the first match. If nothing matches, or the read fails and the handler returns,
        /// the caller gets a new empty entity rather than null.
        /// </summary>
        public CAP.Business.Contracts.Proposal.ProposalEntity ReadGen(string applicationNumber)
        {
            CAP.Business.Contracts.Proposal.ProposalEntity obj = new CAP.Business.Contracts.Proposal.ProposalEntity();
            try
            {
                ProposalEntityPO objPoGen = new ProposalEntityPO(null);
                Hashtable ht = new Hashtable();
                ht.Add("APPLICATION_NUMBER", applicationNumber);
                NetSol.Core.Entities.Collection.GenericCollection<CAP.Business.Contracts.Proposal.ProposalEntity> col = objPoGen.Read(ht);
                // HasRows guards the col[0] access; when several rows match, only the first one is
                // used.
                if (col.HasRows)
                {
                    obj = col[0];
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return obj;
        }
        
        /// <summary>
        /// Follows the same pattern as ReadGen for the financial analysis entity: it returns the
        /// first row read by APPLICATION_NUMBER, or a new empty entity.
        /// </summary>
        public CAP.Business.Contracts.FinancialAnalysis.FinancialAnalysisEntity ReadFAGen(string applicationNumber)
        {
            CAP.Business.Contracts.FinancialAnalysis.FinancialAnalysisEntity obj = new CAP.Business.Contracts.FinancialAnalysis.FinancialAnalysisEntity();
            try
            {
                FinancialAnalysisEntityPO objPoGen = new FinancialAnalysisEntityPO(null);
                Hashtable ht = new Hashtable();
                ht.Add("APPLICATION_NUMBER", applicationNumber);
                NetSol.Core.Entities.Collection.GenericCollection<CAP.Business.Contracts.FinancialAnalysis.FinancialAnalysisEntity> col = objPoGen.Read(ht);
                if (col.HasRows)
                {
                    obj = col[0];
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return obj;
        }
        /// <summary>
        /// Forwards to a new ProposalContractPO with null as the third argument. It returns the
        /// persistence layer's string, or the empty string when the call fails and the handler
        /// returns.
        /// </summary>
        public string Update_Third_Party_Contract_Status(String applicationNo, String indicator)
        {
            string rtnValue = string.Empty;
            try
            {
                ProposalContractPO poProposalContract = new ProposalContractPO();
                rtnValue = poProposalContract.Update_Third_Party_Contract_Status(applicationNo, indicator, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return rtnValue;
        }
        /// <summary>
        /// Uses FinancialAnalysisEntityPO.ReadFAOverview rather than Read, keyed only by
        /// APPLICATION_NUMBER. It returns the first overview row or a new empty entity.
        /// </summary>
        public CAP.Business.Contracts.FinancialAnalysis.FAOverviewEntity ReadFAOverviewGen(string applicationNumber)
        {
            CAP.Business.Contracts.FinancialAnalysis.FAOverviewEntity obj = new CAP.Business.Contracts.FinancialAnalysis.FAOverviewEntity();
            try
            {
                FinancialAnalysisEntityPO objPoGen = new FinancialAnalysisEntityPO(null);
                Hashtable ht = new Hashtable();
                ht.Add("APPLICATION_NUMBER", applicationNumber);
                NetSol.Core.Entities.Collection.GenericCollection<CAP.Business.Contracts.FinancialAnalysis.FAOverviewEntity> col = objPoGen.ReadFAOverview(ht);
                if (col.HasRows)
                {
                    obj = col[0];
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return obj;
        }
        /// <summary>
        /// Reads the templates filtered by the USER_NME key. Unlike ReadGen, it returns null rather
        /// than an empty object when the read fails and the handler returns, so callers must check
        /// for null.
        /// </summary>
        public NetSol.Core.Entities.Collection.GenericCollection<CAP.Business.Contracts.Proposal.APPLICATION> ReadTemplate(string userName)
        {
            try
            {
                APPLICATIONPO objPoGen = new APPLICATIONPO(null);
                Hashtable ht = new Hashtable();
                ht.Add("USER_NME", userName);
                return objPoGen.ReadTemplate(ht);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return null;
        }
        /// <summary>
        /// Filters on both APPLICATION_NUMBER and REQUEST_TYPE; the int is stored boxed in the
        /// Hashtable. Returns null on failure.
        /// </summary>
        public NetSol.Core.Entities.Collection.GenericCollection<CAP.Business.Contracts.Proposal.Applicant_Financials> GetApplicantFinancials(string applicationNumber, int RequestType)
        {
            try
            {
                Applicant_FinancialsPO objPoGen = new Applicant_FinancialsPO(null);
                Hashtable ht = new Hashtable();
                ht.Add("APPLICATION_NUMBER", applicationNumber);
                ht.Add("REQUEST_TYPE", RequestType);
                return objPoGen.Read(ht);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return null;
        }

        /// <summary>
        /// Calls VEHICLE_DETAILPO.ReadCMSChange, not Read, with the application number as the only
        /// key. Returns null on failure.
        /// </summary>
        public NetSol.Core.Entities.Collection.GenericCollection<VEHICLE_DETAIL> GetvehicleDetail(string applicationNumber)
        {
            try
            {
                VEHICLE_DETAILPO objPoGen = new VEHICLE_DETAILPO(null);
                Hashtable ht = new Hashtable();
                ht.Add("APPLICATION_NUMBER", applicationNumber);
                return objPoGen.ReadCMSChange(ht);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return null;
        }

        /// <summary>
        /// Fills the DataSource DataSet of a new DataSet-backed entity through the inherited PO. On
        /// failure, the entity comes back holding only what was filled before the exception.
        /// </summary>
        public Cap.Infrastructure.Entities.Proposal.ProposalEntity Read(string applicationNumber)
        {
            Cap.Infrastructure.Entities.Proposal.ProposalEntity proposalEnt = new Cap.Infrastructure.Entities.Proposal.ProposalEntity();
            try
            {
                PO.Read(applicationNumber, proposalEnt.DataSource);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return proposalEnt;
        }

        /// <summary>
        /// Works like Read but goes through ProposalPO.ReadExp. That method is reachable only
        /// through the cast, which relies on the constructor's choice of PO.
        /// </summary>
        public Cap.Infrastructure.Entities.Proposal.ProposalEntity ReadExp(string applicationNumber)
        {
            Cap.Infrastructure.Entities.Proposal.ProposalEntity proposalEnt = new Cap.Infrastructure.Entities.Proposal.ProposalEntity();
            try
            {
                ((ProposalPO)PO).ReadExp(applicationNumber, proposalEnt.DataSource);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return proposalEnt;
        }

        /// <summary>
        /// Fills a new entity through ProposalPO.ReadApplicant. On failure the caller still gets
        /// the entity, possibly with no rows.
        /// </summary>
        public Cap.Infrastructure.Entities.Proposal.ProposalEntity ReadApplicant(string applicationNumber)
        {
            Cap.Infrastructure.Entities.Proposal.ProposalEntity proposalEnt = new Cap.Infrastructure.Entities.Proposal.ProposalEntity();
            try
            {
                ((ProposalPO)PO).ReadApplicant(applicationNumber, proposalEnt.DataSource);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return proposalEnt;
        }
        /// <summary>
        /// Fills a new entity through ProposalPO.ReadData_Settlemnt, with the same empty-entity
        /// result on failure.
        /// </summary>
        public Cap.Infrastructure.Entities.Proposal.ProposalEntity ReadData_Settlemnt(string applicationNumber)
        {
            Cap.Infrastructure.Entities.Proposal.ProposalEntity proposalEnt = new Cap.Infrastructure.Entities.Proposal.ProposalEntity();
            try
            {
                ((ProposalPO)PO).ReadData_Settlemnt(applicationNumber, proposalEnt.DataSource);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return proposalEnt;
        }

        /// <summary>
        /// Passes the new and the previous status codes, the login name and WRTUpdate to
        /// ProposalPO.ChangeStatus. Nothing is returned to the caller, so a failure is visible only
        /// through the handler.
        /// </summary>
        public void ChangeProposalStatus(String applicationNo, String loginName, String statusCode, String oldStatusCode, string WRTUpdate)
        {
            try
            {
                ((ProposalPO)PO).ChangeStatus(applicationNo, loginName, statusCode, oldStatusCode, WRTUpdate);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Looks up an address by post code into a new ProposalAddressEntity. The persistence
        /// object is held in the field only for this call, and the finally block disposes and
        /// clears it whether or not the read succeeded.
        /// </summary>
        public Cap.Infrastructure.Entities.Proposal.ProposalAddressEntity ReadAddress(String postCode)
        {
            Cap.Infrastructure.Entities.Proposal.ProposalAddressEntity proposalEnt = new ProposalAddressEntity();
            try
            {
                proposalAddressPO = new ProposalAddressPO();
                proposalAddressPO.ReadAddress(postCode, proposalEnt.DataSource);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            finally
            {
                proposalAddressPO.Dispose();
                proposalAddressPO = null;
            }
            return proposalEnt;
        }

        /// <summary>
        /// Returns only the ApplicantType table of a freshly filled ApplicantEntity, whereas
        /// ReadApplicantTypeInfo returns the whole entity. The local persistence object is disposed
        /// in finally.
        /// </summary>
        public Cap.Infrastructure.Entities.TypedDataSets.Proposal.APPLICANT_TYPEDataTable ReadApplicants(string applicationNumber)
        {
            Cap.Infrastructure.Entities.Proposal.ApplicantEntity applicantEnt = new ApplicantEntity();
            ProposalApplicantTypePO proposalApplicantTypePO = null;
            try
            {
                proposalApplicantTypePO = new ProposalApplicantTypePO();
                proposalApplicantTypePO.Read(applicationNumber, applicantEnt.DataSource);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            finally
            {
                proposalApplicantTypePO.Dispose();
                proposalApplicantTypePO = null;
            }
            return applicantEnt.ApplicantType;
        }

        /// <summary>
        /// Uses its own ProposalPO instead of the shared PO, so disposing it in finally leaves PO
        /// usable for later calls. The caller receives the DataSet created here, which may be empty
        /// if the read failed.
        /// </summary>
        public DataSet GetRequestHistoryData(string applicationNumber, string idCode)
        {
            Cap.Persistence.Components.Proposal.ProposalPO oProposalPO = null;
            System.Data.DataSet oDataSet = new System.Data.DataSet();

            try
            {
                oProposalPO = new ProposalPO();
                oProposalPO.GetRequestHistoryData(applicationNumber, idCode, oDataSet);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            finally
            {
                oProposalPO.Dispose();
                oProposalPO = null;
            }
            return oDataSet;

        }

        /// <summary>
        /// Uses the same private-ProposalPO pattern as GetRequestHistoryData to return vehicle
        /// settlement data for the application and idCode.
        /// </summary>
        public DataSet GetVehicleSettlementData(string applicationNumber, string idCode)
        {
            Cap.Persistence.Components.Proposal.ProposalPO oProposalPO = null;
            System.Data.DataSet oDataSet = new System.Data.DataSet();

            try
            {
                oProposalPO = new ProposalPO();
                oProposalPO.GetVehicleSettlementData(applicationNumber, idCode, oDataSet);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            finally
            {
                oProposalPO.Dispose();
                oProposalPO = null;
            }
            return oDataSet;

        }

        /// <summary>
        /// Uses the same private-ProposalPO pattern to return DD bank settlement data for the
        /// application and idCode.
        /// </summary>
        public DataSet GetDDBankSettlementData(string applicationNumber, string idCode)
        {
            Cap.Persistence.Components.Proposal.ProposalPO oProposalPO = null;
            System.Data.DataSet oDataSet = new System.Data.DataSet();

            try
            {
                oProposalPO = new ProposalPO();
                oProposalPO.GetDDBankSettlementData(applicationNumber, idCode, oDataSet);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            finally
            {
                oProposalPO.Dispose();
                oProposalPO = null;
            }
            return oDataSet;

        }

        /// <summary>
        /// Uses the same private-ProposalPO pattern to return document uploading data for the
        /// application and idCode.
        /// </summary>
        public DataSet GetDocUploadingData(string applicationNumber, string idCode)
        {
            Cap.Persistence.Components.Proposal.ProposalPO oProposalPO = null;
            System.Data.DataSet oDataSet = new System.Data.DataSet();

            try
            {
                oProposalPO = new ProposalPO();
                oProposalPO.GetDocUploadingData(applicationNumber, idCode, oDataSet);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            finally
            {
                oProposalPO.Dispose();
                oProposalPO = null;
            }
            return oDataSet;

        }


        /// <summary>
        /// Performs the same read as ReadApplicants but hands back the whole ApplicantEntity
        /// instead of only its ApplicantType table.
        /// </summary>
        public Cap.Infrastructure.Entities.Proposal.ApplicantEntity ReadApplicantTypeInfo(string applicationNumber)
        {
            Cap.Infrastructure.Entities.Proposal.ApplicantEntity applicantEnt = new ApplicantEntity();
            try
            {
                ProposalApplicantTypePO proposalApplicantTypePO = new ProposalApplicantTypePO();
                proposalApplicantTypePO.Read(applicationNumber, applicantEnt.DataSource);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return applicantEnt;
        }
        /// <summary>
        /// Starts from an empty DataTable, so a failed call yields an empty table rather than null;
        /// otherwise the table from a new ProposalPO replaces it.
        /// </summary>
        public System.Data.DataTable EngineVinAvailable(string aPPLICATION_NUMBER)
        {
            DataTable ret = new DataTable();
            try
            {
                ret = new ProposalPO().EngineVinAvailable(aPPLICATION_NUMBER);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return ret;
        }

        /// <summary>
        /// Forwards the image bytes, the decimal identification code and appType to
        /// ProposalPO.SetImage. Nothing is returned.
        /// </summary>
        public void SetImage(String applicationNumber, byte[] image, Decimal identificationCode, string appType)
        {
            try
            {
                ((ProposalPO)PO).SetImage(applicationNumber, image, identificationCode, appType);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }

        }

        /// <summary>
        /// Returns ProposalPO.canCancel's string unchanged, or the empty string when the call fails
        /// and the handler returns.
        /// </summary>
        public string canCancel(string appNo)
        {
            string result = string.Empty;
            try
            {
                result = ((ProposalPO)PO).canCancel(appNo);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return result;
        }

        /// <summary>
        /// Forwards the application number and request status to ProposalPO.CancelRequest. Nothing
        /// is returned.
        /// </summary>
        public void CancelRequest(string appNo, string requestSts)
        {
            try
            {
                ((ProposalPO)PO).CancelRequest(appNo, requestSts);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");

            }
        }

        /// <summary>
        /// Reads the configuration value with a null argument through a dedicated ProposalPO, which
        /// is disposed in finally. Returns the empty string on failure.
        /// </summary>
        public string ReadMultiAssetConfiguration()
        {

            ProposalPO proposalPO = new ProposalPO();
            string config_param = "";

            try
            {
                config_param = proposalPO.ReadMultiAssetConfiguration(null);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            finally
            {
                proposalPO.Dispose();
                proposalPO = null;
            }

            return config_param;

        }

        /// <summary>
        /// Reads comments for the application, contract and request through a dedicated ProposalPO
        /// that is disposed in finally. Returns the empty string on failure.
        /// </summary>
        public string ReadComments(string appNo, string contractId, string reqId)
        {

            ProposalPO proposalPO = new ProposalPO();
            string Comments = "";

            try
            {
                Comments = proposalPO.ReadComments(appNo, contractId, reqId);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            finally
            {
                proposalPO.Dispose();
                proposalPO = null;
            }

            return Comments;

        }
        /// <summary>
        /// Works like ReadComments but calls ProposalPO.ReadCAPComments.
        /// </summary>
        public string ReadCAPComments(string appNo, string contractId, string reqId)
        {

            ProposalPO proposalPO = new ProposalPO();
            string Comments = "";

            try
            {
                Comments = proposalPO.ReadCAPComments(appNo, contractId, reqId);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            finally
            {
                proposalPO.Dispose();
                proposalPO = null;
            }

            return Comments;

        }


        /// <summary>
        /// Allocates a number, then inserts the list-based entity. When the first APPLICATION row
        /// has STATUS_CODE "98", a template number keyed by USER_NAME is used; any other status
        /// gets a new proposal number for compCode. A null or "-1" number skips the insert and
        /// returns "-1". After the insert, DD bank rows are rewritten.
        /// </summary>
        public string InsertGen(string compCode, CAP.Business.Contracts.Proposal.ProposalEntity objProposal)
        {
            string retVal = null;
            try
            {
                // The first APPLICATION item must be present, because both its status and its user
                // name are read here.
                if (objProposal.APPLICATION[0].STATUS_CODE == "98")
                {
                    // The list-based SetTemplateNo stamps through SetProposalIDInEntity, which
                    // never adds a CAPEXPOSURE item. SetProposalNo stamps through
                    // SetProposalIDInEntity2, which adds a default one when the list is empty.
                    retVal = SetTemplateNo(objProposal.APPLICATION[0].USER_NAME, objProposal);
                }
                else
                {
                    retVal = SetProposalNo(null, compCode, objProposal);
                }
                using (ProposalEntityPO objBaseEntity = new ProposalEntityPO(null))
                {
                    // SetProposalNo turns an empty converter result into null, and "-1" is also
                    // treated as no number, so neither case reaches InsertEntity.
                    if ((retVal != null) && (retVal != "-1"))
                    {
                        objBaseEntity.InsertEntity(objProposal);
                        using (APPLICANT_DETAILPO objApplicantDD = new APPLICANT_DETAILPO(null))
                        {
                            // Deletion comes before UpdateDDBank, so when BANK_DD_CHANGE is set,
                            // the stored DD bank rows are replaced by the BANK_DD list rather than
                            // added to.
                            if (objProposal.APPLICATION[0].BANK_DD_CHANGE)
                            {
                                objApplicantDD.DeleteDDBankInfo(objProposal.APPLICATION[0].APPLICATION_NUMBER);
                            }
                            if (objProposal.BANK_DD != null && objProposal.BANK_DD.Count > 0)
                            {
                                objApplicantDD.UpdateDDBank(objProposal.BANK_DD);
                            }
                            // Returning inside the using blocks still disposes both persistence
                            // objects.
                            return retVal;
                        }
                        
                    }
                    else return "-1";
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return retVal;
        }

        /// <summary>
        /// Follows the same flow as InsertGen, except that a non-template status gets a quotation
        /// number through SetQuotationNo and no DD bank rows are touched. Returns "-1" when no
        /// number is produced.
        /// </summary>
        public string InsertQuotation(string compCode, CAP.Business.Contracts.Proposal.ProposalEntity objProposal)
        {
            string retVal = null;
            try
            {
                if (objProposal.APPLICATION[0].STATUS_CODE == "98")
                {
                    retVal = SetTemplateNo(objProposal.APPLICATION[0].USER_NAME, objProposal);
                }
                else
                {
                    retVal = SetQuotationNo(null, compCode, objProposal);
                }
                using (ProposalEntityPO objBaseEntity = new ProposalEntityPO(null))
                {
                    if ((retVal != null) && (retVal != "-1"))
                    { 
                        objBaseEntity.InsertEntity(objProposal);
                    }
                    else return "-1";
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return retVal;
        }

        /// <summary>
        /// Gets a number from the converter based on proposalNo and stamps it into the list-based
        /// entity. It then inserts the entity under that number and copies data from proposalNo to
        /// the new number with ProposalPO.CopyProposalData. Null or "-1" returns "-1" and nothing
        /// is written.
        /// </summary>
        public string ReviseApplication(string proposalNo, string compCode, CAP.Business.Contracts.Proposal.ProposalEntity objProposal)
        {
            string retVal = null;
            try
            {
                retVal = SetProposalNo(proposalNo, compCode, objProposal);

                using (ProposalEntityPO objBaseEntity = new ProposalEntityPO(null))
                {
                    if ((retVal != null) && (retVal != "-1"))
                    {
                        objBaseEntity.InsertEntity(objProposal);
                        ((ProposalPO)PO).CopyProposalData(proposalNo, retVal);
                    }
                    else return "-1";
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return retVal;
        }

        /// <summary>
        /// Updates an existing list-based entity under its own APPLICATION_NUMBER, then rewrites DD
        /// bank rows as InsertGen does. The number returned is read from the entity after the work,
        /// not from the database.
        /// </summary>
        public string UpdateGen(CAP.Business.Contracts.Proposal.ProposalEntity objProposal)
        {
            try
            {
                // Stamping runs before UpdateEntity so that every item, including ones added since
                // the last save, carries the application number. It also swaps any "-1"
                // EXP_APPLICATION_NUMBER placeholder in the exposures.
                SetProposalIDInEntity(objProposal.APPLICATION[0].APPLICATION_NUMBER, objProposal);
                using (ProposalEntityPO objBaseEntity = new ProposalEntityPO(null))
                {
                    objBaseEntity.UpdateEntity(objProposal);
                    using (APPLICANT_DETAILPO objApplicantDD = new APPLICANT_DETAILPO(null))
                    {
                        if (objProposal.APPLICATION[0].BANK_DD_CHANGE)
                        {
                            objApplicantDD.DeleteDDBankInfo(objProposal.APPLICATION[0].APPLICATION_NUMBER);
                        }
                        if (objProposal.BANK_DD != null && objProposal.BANK_DD.Count > 0)
                        {
                            objApplicantDD.UpdateDDBank(objProposal.BANK_DD);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            // A failed update reaches the caller through the handler, which rethrows.
            return objProposal.APPLICATION[0].APPLICATION_NUMBER;
        }

        /// <summary>
        /// Inserts a DataSet-backed entity: it prepares the term exposure row, clears view filters,
        /// allocates a template or proposal number as InsertGen does, stamps it into the DataSet,
        /// and writes through the inherited PO.
        /// </summary>
        public string Insert(string compCode, Cap.Infrastructure.Entities.Proposal.ProposalEntity objProposal)
        {
            string retVal = null;
            try
            {
                // Only the first CAPExposure row with FACILITY_TYPE_IND 'T' is updated. It gets
                // the FINANCED_AMOUNT sum of ContractDetail (for example, 300000 and 200000 give
                // 500000; no contract rows give DBNull) and the '-1' marker that
                // SetProposalIDInEntity later replaces with the new number.
                DataRow[] dr = objProposal.ApplicationData.ApplicantData.ExposureData.CAPExposure.Select("FACILITY_TYPE_IND = 'T'", "", DataViewRowState.CurrentRows);
                if (dr.Length > 0)
                {
                    dr[0]["NET_FINANCED_AMT"] = objProposal.ApplicationData.VehicleData.ContractDetail.Compute("Sum(FINANCED_AMOUNT)", "");
                    dr[0]["EXP_APPLICATION_NUMBER"] = -1;
                }

                // Resets every table's DefaultView.RowFilter before numbering and inserting, so
                // views over the DataSet show all rows again.
                RemoveFilter(objProposal);
                if (objProposal.ApplicationData.ApplicationData[0].STATUS_CODE == "98")
                {
                    retVal = SetTemplateNo(objProposal.ApplicationData.ApplicationData[0].USER_NAME, objProposal);
                }
                else
                {
                    retVal = SetProposalNo(null, compCode, objProposal);
                }

                compCode = objProposal.ApplicationData.ApplicationData.Rows[0]["BP_BRANCH_ID"].ToString();
                // When no number was produced, the insert is skipped and the method returns that
                // value, which is null when the converter gave an empty string.
                if ((retVal != null) && (retVal != "-1"))
                {
                    PO.Insert(objProposal.DataSource);
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return retVal;
        }

        /// <summary>
        /// Returns ProposalPO.ValidToRevise's string for the application, or the empty string on
        /// failure.
        /// </summary>
        public string ValidToRevise(string _application_Number)
        {
            string result = string.Empty;
            try
            {
                result = ((ProposalPO)PO).ValidToRevise(_application_Number);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return result;
        }

        /// <summary>
        /// Returns the string from ProposalPO.CAPPRescore_GetStatus, or the empty string on
        /// failure.
        /// </summary>
        public string CheckPsStatus(string _application_Number)
        {
            string result = string.Empty;
            try
            {
                result = ((ProposalPO)PO).CAPPRescore_GetStatus(_application_Number);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return result;
        }

        /// <summary>
        /// Differs from ReviseApplication in three ways: it works on the DataSet-backed entity,
        /// clears row filters first, and returns null, not "-1", when no number is produced.
        /// </summary>
        public string ReviseProposal(string proposalNo, string branchCode, Cap.Infrastructure.Entities.Proposal.ProposalEntity objProposal)
        {
            string retVal = null;
            try
            {
                RemoveFilter(objProposal);
                // Revision numbering is derived from proposalNo and branchCode.
                retVal = SetProposalNo(proposalNo, branchCode, objProposal);

                // Only a null number stops the insert and copy here; the value is not compared
                // with "-1".
                if (retVal != null)
                {
                    // The insert under the new number must come before CopyProposalData, which
                    // copies data from proposalNo to retVal.
                    PO.Insert(objProposal.DataSource);
                    ((ProposalPO)PO).CopyProposalData(proposalNo, retVal);
                }
                else return null;
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return retVal;
        }
        /// <summary>
        /// Copies NCIIC applicant data from oldAppNo to newAppNo through ProposalPO. Nothing is
        /// returned.
        /// </summary>
        public void CopyApplicantNCIIC(string oldAppNo, string newAppNo)
        {
            try
            {
                ((ProposalPO)PO).CopyApplicantNCIICData(oldAppNo, newAppNo);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Clears row filters and re-stamps the entity's current APPLICATION_NUMBER into every row,
        /// including new rows that still hold DBNull. It then writes through PO.Update.
        /// </summary>
        public void Update(Cap.Infrastructure.Entities.Proposal.ProposalEntity objProposal)
        {
            try
            {
                RemoveFilter(objProposal);
                SetProposalIDInEntity(objProposal.ApplicationData.ApplicationData[0].APPLICATION_NUMBER, objProposal);                
                PO.Update(objProposal.DataSource);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }
        /// <summary>
        /// Passes the exposure entity's DataSet to ProposalPO.updateExposure.
        /// </summary>
        public void UpdateExposure(Cap.Infrastructure.Entities.Exposure.ExposureEntity objExposure)
        {
            try
            {
                ((ProposalPO)PO).updateExposure(objExposure.DataSource);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Passes the exposure entity's DataSet to ProposalPO.updateExposureAndBlackList.
        /// </summary>
        public void updateExposureAndBlackList(Cap.Infrastructure.Entities.Exposure.ExposureEntity objExposure)
        {
            try
            {
                ((ProposalPO)PO).updateExposureAndBlackList(objExposure.DataSource);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Passes the application entity's DataSet to ProposalPO.SubmitForApproval.
        /// </summary>
        public void SubmitForApproval(Cap.Infrastructure.Entities.Proposal.ApplicationEntity objApplication)
        {
            try
            {
                ((ProposalPO)PO).SubmitForApproval(objApplication.DataSource);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }
        /// <summary>
        /// With no applicationID, asks a new converter for a fresh number for branchID; otherwise
        /// asks for one based on the existing application. A non-empty number is stamped into the
        /// DataSet. The converter is disposed and the field cleared in finally, including after the
        /// early return.
        /// </summary>
        private string SetProposalNo(string applicationID, string branchID, Cap.Infrastructure.Entities.Proposal.ProposalEntity objProposal)
        {
            string retVal = "";
            QToPCpo = new QuotationToProposalConverter();
            try
            {
                if (applicationID == null)
                {
                    retVal = QToPCpo.GetProposalNo(branchID);
                }
                else
                {
                    retVal = QToPCpo.GetProposalNo(applicationID, branchID);
                }
                // The converter's empty string means no number was issued; returning null makes
                // Insert and ReviseProposal skip the write.
                if (retVal != "")
                {
                    SetProposalIDInEntity(retVal, objProposal);
                }
                else return null;
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            finally
            {
                QToPCpo.Dispose();
                QToPCpo = null;
            }
            return retVal;
        }
        /// <summary>
        /// Works like the overload above for list-based entities, but stamping goes through
        /// SetProposalIDInEntity2, which can add a default CAPEXPOSURE item.
        /// </summary>
        private string SetProposalNo(string applicationID, string branchID, CAP.Business.Contracts.Proposal.ProposalEntity objProposal)
        {
            string retVal = "";
            QToPCpo = new QuotationToProposalConverter();
            try
            {
                if (applicationID == null)
                {
                    retVal = QToPCpo.GetProposalNo(branchID);
                }
                else
                {
                    retVal = QToPCpo.GetProposalNo(applicationID, branchID);
                }
                if (retVal != "")
                {
                    SetProposalIDInEntity2(retVal, objProposal);
                }
                else return null;
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            finally
            {
                QToPCpo.Dispose();
                QToPCpo = null;
            }
            return retVal;
        }
        /// <summary>
        /// Quotation counterpart of SetProposalNo: it uses GetQuotationNo for a fresh or existing
        /// quotation, stamps through SetQuotationIDInEntity, and returns null for an empty result.
        /// The converter is disposed in finally.
        /// </summary>
        private string SetQuotationNo(string quotationID, string branchID, CAP.Business.Contracts.Proposal.ProposalEntity objProposal)
        {
            string retVal = "";
              QToPCpo = new QuotationToProposalConverter();
             try
             {
                 if (quotationID == null)
                 {
                     retVal = QToPCpo.GetQuotationNo(branchID);
                 }
                 else
                 {
                     retVal = QToPCpo.GetQuotationNo(quotationID, branchID);
                 }
                 if (retVal != "")
                 {
                     SetQuotationIDInEntity(retVal, objProposal);
                 }
                 else return null;
             }
             catch (Exception exp)
             {
                 ExceptionHandler.HandleException(exp, "BusinessPolicy");
             }
             finally
             {
                 QToPCpo.Dispose();
                 QToPCpo = null;
             }
             return retVal;            
        }
        /// <summary>
        /// Gets a template number keyed by user name rather than branch and stamps it into the
        /// DataSet-backed entity. Returns null for an empty result.
        /// </summary>
        private string SetTemplateNo(string userName, Cap.Infrastructure.Entities.Proposal.ProposalEntity objProposal)
        {
            string retVal = "";
            QToPCpo = new QuotationToProposalConverter();
            try
            {
                retVal = QToPCpo.GetTemplateNo(userName);
                if (retVal != "")
                {
                    SetProposalIDInEntity(retVal, objProposal);
                }
                else return null;
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            finally
            {
                QToPCpo.Dispose();
                QToPCpo = null;
            }
            return retVal;
        }
        /// <summary>
        /// Template numbering for the list-based entity. It stamps through SetProposalIDInEntity,
        /// so no default exposure item is created.
        /// </summary>
        private string SetTemplateNo(string userName, CAP.Business.Contracts.Proposal.ProposalEntity objProposal)
        {
            string retVal = "";
            QToPCpo = new QuotationToProposalConverter();
            try
            {
                retVal = QToPCpo.GetTemplateNo(userName);
                if (retVal != "")
                {
                    SetProposalIDInEntity(retVal, objProposal);
                }
                else return null;
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            finally
            {
                QToPCpo.Dispose();
                QToPCpo = null;
            }
            return retVal;
        }

        /// <summary>
        /// Writes appNo into APPLICATION_NUMBER of every non-deleted row of each table that has
        /// that column; deleted rows are skipped because reading their values throws. Then
        /// CAPExposure and CMSExposure rows whose EXP_APPLICATION_NUMBER is '-1' get appNo. Returns
        /// false only for an empty appNo.
        /// </summary>
        private bool SetProposalIDInEntity(string appNo, Cap.Infrastructure.Entities.Proposal.ProposalEntity objProposal)
        {
            try
            {
                if (appNo != "")
                {
                    foreach (DataTable dt in objProposal.DataSource.Tables)
                    {
                        if (dt.Columns.Contains("APPLICATION_NUMBER"))
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                if (dr.RowState != DataRowState.Deleted)
                                {
                                    // The (string) cast below requires the column to hold strings.
                                    // Values are compared trimmed, so "A1 " against "A1" counts as
                                    // equal and the row is left unchanged.
                                    if (dr["APPLICATION_NUMBER"] != DBNull.Value)
                                    {
                                        if (((string)dr["APPLICATION_NUMBER"]).Trim() != appNo.Trim())
                                        {
                                            dr["APPLICATION_NUMBER"] = appNo;
                                        }
                                    }
                                    else
                                    {
                                        dr["APPLICATION_NUMBER"] = appNo;
                                    }
                                }
                            }
                        }
                    }
                    // '-1' is the placeholder that Insert puts on the 'T' facility row; only
                    // current rows are selected, so deleted rows stay untouched.
                    foreach (DataRow dr in objProposal.ApplicationData.ApplicantData.ExposureData.CAPExposure.Select(" EXP_APPLICATION_NUMBER='-1'", "", DataViewRowState.CurrentRows))
                    {
                        dr["EXP_APPLICATION_NUMBER"] = appNo;
                    }
                    foreach (DataRow dr in objProposal.ApplicationData.ApplicantData.ExposureData.CMSExposure.Select(" EXP_APPLICATION_NUMBER='-1'", "", DataViewRowState.CurrentRows))
                    {
                        dr["EXP_APPLICATION_NUMBER"] = appNo;
                    }
                }
                else return false;
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return true;
        }

        #region "Service Agreement methods"
        public CAPEXPOSURE AddThisCAPExposure(CAPEXPOSURE drExpCAP, string appNo, CAP.Business.Contracts.Proposal.ProposalEntity objProposal)
        {
            drExpCAP.APPLICATION_NUMBER = appNo;
            drExpCAP.EXP_APPLICATION_NUMBER = appNo;
            drExpCAP.IDENTIFICATION_CODE = 1;
            drExpCAP.LINE_NBR = 1;
            drExpCAP.APPLICATION_STATUS_CDE = "05";
            drExpCAP.EXP_TYPE_IND = "N";
            drExpCAP.IS_EXPOSED_IND = "F";
            drExpCAP.FACILITY_TYPE_IND = "T";

            if (!objProposal.APPLICATION[0].IsBUSINESS_PARTNER_IDNull)
            {
                drExpCAP.BP_DEALER_ID = (long)objProposal.APPLICATION[0].BUSINESS_PARTNER_ID;
            }
            drExpCAP.APPLICANT_ROLE_IND = "B";
            drExpCAP.EXP_APPLICANT_ROLE_IND = "B";
            drExpCAP.APPLICANT_TYPE_IND = objProposal.APPLICANT_TYPE[0].APPLICANT_TYP;
            drExpCAP.EXP_APPLICANT_TYPE_IND = drExpCAP.APPLICANT_TYPE_IND;
            if (!objProposal.VEHICLE_DETAIL[0].IsASSET_MAKE_CDENull)
            {
                drExpCAP.ASSET_MAKE_CDE = objProposal.VEHICLE_DETAIL[0].ASSET_MAKE_CDE;
            }
            if (!objProposal.VEHICLE_DETAIL[0].IsASSET_BRAND_CDENull)
            {
                drExpCAP.ASSET_BRAND_CDE = objProposal.VEHICLE_DETAIL[0].ASSET_BRAND_CDE;
            }
            if (!objProposal.VEHICLE_DETAIL[0].IsASSET_MODEL_CDENull)
            {
                drExpCAP.ASSET_MODEL_CDE = objProposal.VEHICLE_DETAIL[0].ASSET_MODEL_CDE;
            }
            if (!objProposal.CONTRACT_DETAIL[0].IsPRODUCT_GROUPNull)
            {
                drExpCAP.FP_GROUP_ID = (long)objProposal.CONTRACT_DETAIL[0].PRODUCT_GROUP;
            }
            if (!objProposal.CONTRACT_DETAIL[0].IsPRODUCT_TYPENull)
            {
                drExpCAP.FINANCIAL_PRODUCT_ID = (long)objProposal.CONTRACT_DETAIL[0].PRODUCT_TYPE;
            }
            if (!objProposal.CONTRACT_DETAIL[0].IsTERMSNull)
            {
                drExpCAP.NO_OF_TERMS = (long)objProposal.CONTRACT_DETAIL[0].TERMS;
            }

            // The total FINANCED_AMOUNT of the contract rows, as the DataSet Insert puts it on its
            // exposure row; for example, 300000 and 150000.50 give 450000.50.
            decimal finamt = 0;
            foreach (CAP.Business.Contracts.Proposal.CONTRACT_DETAIL cd in objProposal.CONTRACT_DETAIL)
            {
                if (!cd.IsFINANCED_AMOUNTNull) finamt += (decimal)cd.FINANCED_AMOUNT;
            }

            drExpCAP.NET_FINANCED_AMT = finamt;

            // A "T" in the first cached LINEARValuesLOOKUP entry overrides the IS_EXPOSED_IND "F"
            // set above and also marks the row as system identified.
            if (Lookup_Cache.LINEARValuesLOOKUP[0].This_Req_Ind == "T")
            {
                drExpCAP.IS_EXPOSED_IND = "T";
                drExpCAP.SYS_IDENTIFIED_IND = "T";
            }
            // The applicant with IDENTIFICATION_CODE 1 supplies the card ID and name: the Thai
            // first name if present, otherwise the English first, middle and last names joined by
            // spaces. For example, John, no middle name and Smith give "John Smith"; with no first
            // name the result starts with a space.
            List<APPLICANT_DETAIL> AppPrimary = objProposal.APPLICANT_DETAIL.FindAll(x => x.IDENTIFICATION_CODE == 1);
            if (AppPrimary.Count > 0)
            {
                if (!AppPrimary[0].IsID_CARD_NBRNull)
                {
                    drExpCAP.EXP_APPLICANT_CARD_ID = AppPrimary[0].ID_CARD_NBR;
                }
                if (!AppPrimary[0].IsFIRST_NAME_THAINull)
                {

                    drExpCAP.EXP_APPLICANT_NAME = AppPrimary[0].FIRST_NAME_THAI;
                }
                else
                {
                    drExpCAP.EXP_APPLICANT_NAME = string.Empty;
                    if (!AppPrimary[0].IsFIRST_NAME_ENGNull)
                    {
                        drExpCAP.EXP_APPLICANT_NAME = AppPrimary[0].FIRST_NAME_ENG;
                    }
                    if (!AppPrimary[0].IsMIDDLE_NAME_ENGNull)
                    {
                        drExpCAP.EXP_APPLICANT_NAME += " " + AppPrimary[0].MIDDLE_NAME_ENG;
                    }
                    if (!AppPrimary[0].IsLAST_NAME_ENGNull)
                    {
                        drExpCAP.EXP_APPLICANT_NAME += " " + AppPrimary[0].LAST_NAME_ENG;
                    }
                }
            }
            else
            {
                // Used only when no individual applicant has code 1; the registration number and
                // the Thai or else English company name fill the same fields. With neither kind of
                // applicant, both fields stay unset.
                List<COMPANY_DETAIL> AppCompany = objProposal.COMPANY_DETAIL.FindAll(x => x.IDENTIFICATION_CODE == 1);
                if (AppCompany.Count > 0)
                {
                    if (!AppCompany[0].IsREGESTRATION_NONull)
                    {
                        drExpCAP.EXP_APPLICANT_CARD_ID = AppCompany[0].REGESTRATION_NO;
                    }

                    drExpCAP.EXP_APPLICANT_NAME = "";
                    if (!AppCompany[0].IsCOMPANY_NAME_THAINull)
                    {
                        drExpCAP.EXP_APPLICANT_NAME = AppCompany[0].COMPANY_NAME_THAI;
                    }
                    else if (!AppCompany[0].IsCOMPANY_NAME_ENGNull)
                    {
                        drExpCAP.EXP_APPLICANT_NAME = AppCompany[0].COMPANY_NAME_ENG;
                    }
                }

            }
            return drExpCAP;
        }

        /// <summary>
        /// Stamps appNo into every list item through SetValue. When CAPEXPOSURE exists but is
        /// empty, a default item from AddThisCAPExposure is added first. Every 'T' facility CAP and
        /// CMS exposure then gets appNo, whatever its previous value, whereas SetProposalIDInEntity
        /// only replaces "-1". Returns false for an empty appNo.
        /// </summary>
        public bool SetProposalIDInEntity2(string appNo, CAP.Business.Contracts.Proposal.ProposalEntity objProposal)
        {
            try
            {
                if (appNo != "")
                {
                    SetValue(objProposal, "APPLICATION_NUMBER", appNo);

                    if (objProposal.CAPEXPOSURE != null)
                    {
                        if (objProposal.CAPEXPOSURE.Count == 0)
                        {
                            objProposal.CAPEXPOSURE.Add(AddThisCAPExposure(new CAPEXPOSURE(), appNo, objProposal));
                        }

                        foreach (CAPEXPOSURE dr in objProposal.CAPEXPOSURE.FindAll(x => x.FACILITY_TYPE_IND == "T"))
                        {
                            dr.EXP_APPLICATION_NUMBER = appNo;
                        }
                    }
                    if (objProposal.CMSEXPOSURE != null)
                    {
                        foreach (CMSEXPOSURE dr in objProposal.CMSEXPOSURE.FindAll(x => x.FACILITY_TYPE_IND == "T"))
                        {
                            dr.EXP_APPLICATION_NUMBER = appNo;
                        }
                    }
                }
                else return false;
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return true;
        }
        /// <summary>
        /// List-based counterpart of the DataSet stamping. It sets APPLICATION_NUMBER on all items
        /// and swaps the "-1" EXP_APPLICATION_NUMBER placeholder in CAP and CMS exposures, but adds
        /// no items.
        /// </summary>
        public bool SetProposalIDInEntity(string appNo, CAP.Business.Contracts.Proposal.ProposalEntity objProposal)
        {
            try
            {
                if (appNo != "")
                {
                    SetValue(objProposal, "APPLICATION_NUMBER", appNo);

                    if (objProposal.CAPEXPOSURE != null)
                    {
                        foreach (CAPEXPOSURE dr in objProposal.CAPEXPOSURE.FindAll(x => x.EXP_APPLICATION_NUMBER == "-1"))
                        {
                            dr.EXP_APPLICATION_NUMBER = appNo;
                        }
                    }
                    if (objProposal.CMSEXPOSURE != null)
                    {
                        foreach (CMSEXPOSURE dr in objProposal.CMSEXPOSURE.FindAll(x => x.EXP_APPLICATION_NUMBER == "-1"))
                        {
                            dr.EXP_APPLICATION_NUMBER = appNo;
                        }
                    }
                }
                else return false;
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return true;
        }

        /// <summary>
        /// Same stamping as SetProposalIDInEntity for the list-based entity, using the quotation
        /// number.
        /// </summary>
        public bool SetQuotationIDInEntity(string quotNo, CAP.Business.Contracts.Proposal.ProposalEntity objProposal)
        {
            try
            {
                if (quotNo != "")
                {
                    SetValue(objProposal, "APPLICATION_NUMBER", quotNo);

                    if (objProposal.CAPEXPOSURE != null)
                    {
                        foreach (CAPEXPOSURE dr in objProposal.CAPEXPOSURE.FindAll(x => x.EXP_APPLICATION_NUMBER == "-1"))
                        {
                            dr.EXP_APPLICATION_NUMBER = quotNo;
                        }
                    }
                    if (objProposal.CMSEXPOSURE != null)
                    {
                        foreach (CMSEXPOSURE dr in objProposal.CMSEXPOSURE.FindAll(x => x.EXP_APPLICATION_NUMBER == "-1"))
                        {
                            dr.EXP_APPLICATION_NUMBER = quotNo;
                        }
                    }
                }
                else return false;
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return true;
        }

        /// <summary>
        /// For each public property of obj whose type is generic, reads its value, enumerates it
        /// dynamically and sets propertyName, matched case-insensitively, on every item. Every such
        /// property must hold null or an enumerable whose items expose a string-assignable property
        /// of that name; otherwise GetProperty yields null and the assignment throws. Non-generic
        /// properties are left untouched.
        /// </summary>
        public static void SetValue(object obj, string propertyName, string value)
        {
            foreach (PropertyInfo prop in obj.GetType().GetProperties())
            {
                if (prop.PropertyType.IsGenericType)
                {
                    dynamic lst = obj.GetType().GetProperty(prop.Name).GetValue(obj, null);
                    if (lst != null)
                        foreach (var item in lst)
                        {
                            item.GetType().GetProperty(propertyName, BindingFlags.IgnoreCase |
                      BindingFlags.Instance | BindingFlags.Public).SetValue(item, value);
                        }
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns a fresh number for companyCode without stamping any entity, or the empty string
        /// on failure. The converter is disposed in finally.
        /// </summary>
        public string GetProposalNo(string companyCode)
        {
            string proposalNo = string.Empty;
            try
            {
                QToPCpo = new QuotationToProposalConverter();
                proposalNo = QToPCpo.GetProposalNo(companyCode);
            }
            catch (Exception exp)
            {
                proposalNo = string.Empty;
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            finally
            {
                QToPCpo.Dispose();
                QToPCpo = null;
            }
            return proposalNo;
        }
        /// <summary>
        /// Converts through a new converter that is disposed in finally. The caller gets the
        /// converter's string unchanged, "EXISTS" included, or the empty string when the call
        /// failed and the handler returned.
        /// </summary>
        public string ConvertQuotationToProposal(string quotationNumber, string companyCode, string identificationCode)
        {
            string availableCondition = "";
              QToPCpo = new QuotationToProposalConverter();
             try
             {
                availableCondition=QToPCpo.ConvertQuotationToProposal(quotationNumber, companyCode, identificationCode);
             }
             catch (Exception exp)
             {
                 ExceptionHandler.HandleException(exp, "BusinessPolicy");
             }
             finally
             {
                 QToPCpo.Dispose();
                 QToPCpo = null;
             }
             if (availableCondition != "EXISTS")
             {
                 return availableCondition;
             }
             else
             {
                 if (availableCondition == "EXISTS")
                 {
                     return availableCondition;
                 }
                 else return "";
             }
        }
        /// <summary>
        /// The VAT percentage is filled through a ref argument. It stays zero when the read fails
        /// and the handler returns.
        /// </summary>
        public decimal GetVatRate()
        {
            decimal vatRate=new decimal();
            try
             {
                 configPo = new ConfigParametersPO();
                 configPo.GetVATPct(ref vatRate);
             }
             catch (Exception exp)
             {
                 ExceptionHandler.HandleException(exp, "BusinessPolicy");
             }
             finally
             {
                 configPo.Dispose();
                 configPo = null;
             }
            return vatRate;
        }

        /// <summary>
        /// Has no try/catch, so an exception from GetRequestNumber reaches the caller directly.
        /// </summary>
        public string GetRequestID(string pStrApplicationID)
        {
            return ((ProposalPO)PO).GetRequestNumber(pStrApplicationID);
        }

        /// <summary>
        /// Clears each table's DefaultView filter so views show every row again; the rows
        /// themselves are not changed.
        /// </summary>
        private void RemoveFilter(Cap.Infrastructure.Entities.Proposal.ProposalEntity objProposalEntity)
        {
            foreach (DataTable dt in objProposalEntity.DataSource.Tables)
            {
                dt.DefaultView.RowFilter = "";
            }
        }

        /// <summary>
        /// Has no exception handling; the status change goes straight to
        /// ProposalPO.ChangeStatusToInProcess.
        /// </summary>
        public void ChangeStatusToInProcess(string applicationNumber, string LoginName, string NewStatusCde)
        {
            ((ProposalPO)PO).ChangeStatusToInProcess(applicationNumber, LoginName, NewStatusCde);
        }

        /// <summary>
        /// Fills a new DataSet for the user and the existing dealer ID, then returns the table
        /// named DealerLookUp. DataSet.Tables returns null for a missing name, for example after a
        /// failed read.
        /// </summary>
        public System.Data.DataTable ReadDealers(string pStrUserName, int pIntExistingDealerID)
        {
            System.Data.DataSet objDataSet = new System.Data.DataSet();
            try
            {
                ((ProposalPO)PO).ReadDealers(objDataSet, pStrUserName, pIntExistingDealerID);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return objDataSet.Tables["DealerLookUp"];
        }

        /// <summary>
        /// Has no exception handling; dealerids is passed as a single string key, and the method
        /// returns the collection's m_current list.
        /// </summary>
        public List<ProductTypeLookUp> GetDealerFPs(string dealerids)
        {
            ProductTypeLookUpPO objPo = new ProductTypeLookUpPO(null);
            Hashtable ht = new Hashtable();
            ht.Add("BUSINESS_PARTNER_ID", dealerids);
            return objPo.Read(ht).m_current;
        }

        /// <summary>
        /// Reads by the WF_LOGIN_NME key; CAPMainUserName uses WKF_LOGIN_NME instead. There is no
        /// exception handling.
        /// </summary>
        public List<CAPAllUserName> CAPAllUserName(string userid)
        {
            CAPAllUserNamePO objPo = new CAPAllUserNamePO(null);
            Hashtable ht = new Hashtable();
            ht.Add("WF_LOGIN_NME", userid);
            return objPo.Read(ht).m_current;
        }

        /// <summary>
        /// Reads by the WKF_LOGIN_NME key and returns the m_current list, with no exception
        /// handling.
        /// </summary>
        public List<CAPMainUserName> CAPMainUserName(string userid)
        {
            CAPMainUserNamePO objPo = new CAPMainUserNamePO(null);
            Hashtable ht = new Hashtable();
            ht.Add("WKF_LOGIN_NME", userid);
            return objPo.Read(ht).m_current;
        }

        /// <summary>
        /// Returns the string that ProposalPO gives for the dealer, or the empty string on failure.
        /// </summary>
        public string ReadMarketingPersonsRelation(int pIntDealerID)
        {
            string relationShipEmail = string.Empty;
            try
            {
                relationShipEmail = ((ProposalPO)PO).ReadMarketingPersonsRelation(pIntDealerID);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return relationShipEmail;
        }

        /// <summary>
        /// Returns the string ProposalPO derives from the VIN, or the empty string on failure.
        /// </summary>
        public string ReadFactoryDateFromVIN(string pVINNo)
        {
            string factoryDate = string.Empty;
            try
            {
                factoryDate = ((ProposalPO)PO).GetFactoryDateFromVIN(pVINNo);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return factoryDate;
        }
        /// <summary>
        /// Returns the VIN table for the number and dealer, or an empty DataTable on failure.
        /// </summary>
        public System.Data.DataTable ReadVINFromMIOCN (string pMIOCNNo,decimal bp_dealer_id)
        {
            System.Data.DataTable dtVinList=new System.Data.DataTable ();
            try
            {
                dtVinList = ((ProposalPO)PO).ReadVINFromMIOCN(pMIOCNNo, bp_dealer_id);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return dtVinList;
        
        }
        /// <summary>
        /// Returns ProposalPO.CheckLicenseID's int for the license and application, with no
        /// exception handling.
        /// </summary>
        public int CheckLicenseID(string LicenseID, string ApplicationNumber)
      {
          extNumberPO = new ExtensionNumberPO();
          return ((ProposalPO)PO).CheckLicenseID(LicenseID, ApplicationNumber);
      }
      
        /// <summary>
        /// The next number is the stored maximum plus one; for example, 41 gives 42. Reading it
        /// here does not write anything, so UpdateExtensionNumber must be called to store it.
        /// </summary>
        public int GetExtensionNumber()
      {
          extNumberPO = new ExtensionNumberPO();          
          return extNumberPO.GetMaxExtensionNumber() + 1;
      }
      /// <summary>
      /// Stores the extension number for the application through a new ExtensionNumberPO, with null
      /// as the first argument.
      /// </summary>
      public void UpdateExtensionNumber(string applicationNo,string extensionNo)
        {
            try
            {
                extNumberPO = new ExtensionNumberPO();
                extNumberPO.UpdateExtensionNumber(null, applicationNo, extensionNo);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }
        /// <summary>
        /// Forwards the settlement fields to a new ProposalPO. Nothing is returned.
        /// </summary>
        public void SaveSettlementData(string appNo, string idCode, string vinNbr, string engineNumber,
                                     string brnchId, string bankAccNbr, string comments)
        {
            Cap.Persistence.Components.Proposal.ProposalPO oProposalPo = null;

            try
            {
                oProposalPo = new ProposalPO();
                oProposalPo.SaveSettlementData(appNo, idCode, vinNbr, engineNumber,
                                     brnchId, bankAccNbr, comments);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Forwards the edited settlement fields, including the document-uploaded flag, to a new
        /// ProposalPO.
        /// </summary>
        public void UpdateSettlementData(string appNo, string idCode, string vinNbr, string engineNumber,
                                     string bankBrnchName, string ddBankAccNbr, 
                                    string isDocUploaded, string comments)
        {
            Cap.Persistence.Components.Proposal.ProposalPO oProposalPo = null;

            try
            {
                oProposalPo = new ProposalPO();
                oProposalPo.UpdateSettlementData(appNo, idCode, vinNbr, engineNumber,
                                     bankBrnchName, ddBankAccNbr,  isDocUploaded, comments);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Passes the application number and request status to ProposalPO.SubmitSettlementData.
        /// </summary>
        public void SubmitSettlementData(string appNo, string requestStatus)
        {
            Cap.Persistence.Components.Proposal.ProposalPO oProposalPo = null;

            try
            {
                oProposalPo = new ProposalPO();
                oProposalPo.SubmitSettlementData(appNo, requestStatus);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Returns the stored settlement comments, or the literal "Comments" when the read fails
        /// and the handler returns.
        /// </summary>
        public string ReadSettlementComments(string appNo, string requestId, string contractId)
        {
            Cap.Persistence.Components.Proposal.ProposalPO oProposalPO = null;

            try
            {
                oProposalPO = new ProposalPO();
                return oProposalPO.ReadSettlementComments(appNo, requestId,contractId);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return "Comments";
        }

        /// <summary>
        /// Has no exception handling; the string array comes straight from a new ProposalPO.
        /// </summary>
        public string[] ValidateVINEngineNo(string applicationNo, string vinNumber, string engineNumber, string assetMake)
        {
            return new Cap.Persistence.Components.Proposal.ProposalPO().ValidateVINEngineNo(applicationNo, vinNumber, engineNumber, assetMake);
        }
        /// <summary>
        /// DealerId is passed by ref, so the persistence call can return it alongside filling the
        /// VehicleEntity's DataSet.
        /// </summary>
        public Cap.Infrastructure.Entities.Proposal.VehicleEntity ReadApplicationCalculationParam(string applicationNumber, ref decimal DealerId)
        {
            Cap.Infrastructure.Entities.Proposal.VehicleEntity vehicleEnt = new VehicleEntity();
            try
            {
                ((ProposalPO)PO).ReadApplicationCalculationParam(applicationNumber, vehicleEnt.DataSource, ref DealerId);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return vehicleEnt;
        }
        /// <summary>
        /// Writes the vehicle DataSet through ProposalPO, passing null for the last two arguments.
        /// </summary>
        public void UpdateApplicationCalculationParam(Cap.Infrastructure.Entities.Proposal.VehicleEntity objVehicle)
        {
            try
            {
                ((ProposalPO)PO).UpdateApplicationCalculationParam(objVehicle.DataSource, null, null);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Writes the application DataSet through a new ProposalApplicationPO rather than through
        /// PO.
        /// </summary>
        public void UpdateSubmittedBY(Cap.Infrastructure.Entities.Proposal.ApplicationEntity objApplication)
        {
            try
            {
                new ProposalApplicationPO().Update(objApplication.DataSource);
                
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }
        /// <summary>
        /// Returns the VEHICLE_DETAIL table from a new DataSet, or null when that table was not
        /// created.
        /// </summary>
        public DataTable ReadVehicleDetail(string applicationNumber)
        {
            DataSet ds = new DataSet();
            try
            {
                new ProposalVehiclePO().Read(applicationNumber, ds);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return ds.Tables["VEHICLE_DETAIL"];
        }

        /// <summary>
        /// Has no exception handling; returns ProposalPO.checkWRTStatus's string directly.
        /// </summary>
        public string checkWRTStatus(string appNo)
        {
            return ((ProposalPO)PO).checkWRTStatus(appNo);
        }

        /// <summary>
        /// Has no exception handling; returns the models table for the make, brand, type, subtype,
        /// accessory price and MIOCN ID directly.
        /// </summary>
        public DataTable ReadActiveModels(string makeCde, string brandCde, string typeCde, string subTypeCde, decimal decAccessory_price, decimal MIOCN_ID)
        {
            return ((ProposalPO)PO).ReadActiveModels(makeCde, brandCde, typeCde, subTypeCde, decAccessory_price, MIOCN_ID);
        }     

        /// <summary>
        /// Returns the authorization string for the application and user, or the empty string on
        /// failure.
        /// </summary>
        public string GetPrintAuthorization(string appNo, string userName)
        {
            string result = string.Empty;
            try
            {
                result = ((ProposalPO)PO).GetPrintAuthorization(appNo, userName);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return result;
        }

        /// <summary>
        /// isValid is set through ref; if the call fails, it keeps the caller's value unless the
        /// persistence call changed it first.
        /// </summary>
        public void ValidateLendingCode(string lendingCode, ref int isValid)
        {
            try
            {
                new ProposalCompanyDetailPO().ValidateLendingCode(lendingCode, ref isValid);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// The results come back through ContractNo and Decision, which keep their prior values on
        /// failure unless they were already set.
        /// </summary>
        public void ValidateIDCardNo(string applicationNo, string IdCardNo, string ApplicantType, ref string ContractNo, ref string Decision)
        {
            try
            {
                new ProposalApplicantDetailPO().ValidateIDCardNo(applicationNo, IdCardNo, ApplicantType, ref ContractNo, ref Decision);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }
        /// <summary>
        /// Checks the address for the given type code through a new ProposalAddressPO; the outputs
        /// come back through ContractNo and Decision.
        /// </summary>
        public void ValidateAddress(string applicationNo, string address, string ApplicantType, string addressTypeCode, ref string ContractNo, ref string Decision)
        {
            try
            {
                new ProposalAddressPO().ValidateAddress(applicationNo, address, ApplicantType, addressTypeCode, ref ContractNo, ref Decision);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Edit-mode counterpart of ValidateIDCardNo, with the same ref outputs.
        /// </summary>
        public void ValidateIDCardNoOnEdit(string applicationNo, string IdCardNo, string ApplicantType, ref string ContractNo, ref string Decision)
        {
            try
            {
                new ProposalApplicantDetailPO().ValidateIDCardNoOnEdit(applicationNo, IdCardNo, ApplicantType, ref ContractNo, ref Decision);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }
        /// <summary>
        /// Edit-mode counterpart of ValidateAddress, with the same ref outputs.
        /// </summary>
        public void ValidateAddressOnEdit(string applicationNo, string address, string ApplicantType, string addressTypeCode, ref string ContractNo, ref string Decision)
        {
            try
            {
                new ProposalAddressPO().ValidateAddressOnEdit(applicationNo, address, ApplicantType, addressTypeCode, ref ContractNo, ref Decision);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Checks the phone number through a new ProposalApplicantPhoneFax; the outputs come back
        /// through ContractNo and Decision.
        /// </summary>
        public void ValidateMobileNo(string applicationNo, string ApplicantType, string phoneNumber, ref string ContractNo, ref string Decision)
        {
            try
            {
                new ProposalApplicantPhoneFax().ValidateMobileNo(applicationNo, ApplicantType, phoneNumber, ref ContractNo, ref Decision);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Edit-mode counterpart of ValidateMobileNo.
        /// </summary>
        public void ValidateMobileNoOnEdit(string applicationNo, string ApplicantType, string phoneNumber, ref string ContractNo, ref string Decision)
        {
            try
            {
                new ProposalApplicantPhoneFax().ValidateMobileNoOnEdit(applicationNo, ApplicantType, phoneNumber, ref ContractNo, ref Decision);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }
        /// <summary>
        /// Runs the persistence step for the application on a new ProposalPO. Nothing is returned.
        /// </summary>
        public void DecisionUponSumbission(string applicationNo)
        {
            try
            {
                new ProposalPO().DecisionUponSumbission(applicationNo);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Returns the first summary comment row for the application, or a new empty entity when
        /// none is found or the read fails.
        /// </summary>
        public Cap.Business.Contracts.FinancialAnalysis.GetFASummaryCommentsEntity ReadFASummaryComments(string applicationNumber)
        {
            Cap.Business.Contracts.FinancialAnalysis.GetFASummaryCommentsEntity obj = new Cap.Business.Contracts.FinancialAnalysis.GetFASummaryCommentsEntity();
            try
            {
                FaSummaryCommentsEntityPO objPoGen = new FaSummaryCommentsEntityPO(null);
                Hashtable ht = new Hashtable();
                ht.Add("APPLICATION_NUMBER", applicationNumber);
                NetSol.Core.Entities.Collection.GenericCollection<Cap.Business.Contracts.FinancialAnalysis.GetFASummaryCommentsEntity> col = objPoGen.ReadFASummaryComments(ht);
                if (col.HasRows)
                {
                    obj = col[0];
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return obj;
        }

        /// <summary>
        /// Returns the finance amounts for the fpList string, or an empty DataTable on failure.
        /// </summary>
        public DataTable ReadFP_FinanceAmts(string fpList)
        {
            DataTable dtDetailsFinanced = new DataTable();
            try
            {
                dtDetailsFinanced = new ProposalPO().ReadFP_FinanceAmts(fpList);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return dtDetailsFinanced;
        }

        /// <summary>
        /// Fills a new DataSet through ProposalPO.GetComponentsFinance from the search options and
        /// the role ID.
        /// </summary>
        public DataSet GetComponentsFinance(ProposalCPSearchOpts objCPRInfo, int roleId)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            try
            {
                ((Cap.Persistence.Components.Proposal.ProposalPO)PO).GetComponentsFinance(objCPRInfo, roleId, ds);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return ds;
        }
        /// <summary>
        /// Returns the open-time table from a new ProposalPO, or an empty DataTable on failure.
        /// </summary>
        public DataTable ReadApplicationOpenTime(string applicationNumber)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = new Cap.Persistence.Components.Proposal.ProposalPO().ReadApplicationOpenTime(applicationNumber);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return dt;
        }
        /// <summary>
        /// Updates the application's open time through ProposalPO.
        /// </summary>
        public void UpdateApplicationOpenTime(string application_Number)
        {
            try
            {
                ((ProposalPO)PO).UpdateApplicationOpenTime(application_Number);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }
        #region IDisposale Members

        /// <summary>
        /// Calls Dispose(false), which does nothing, because only the disposing path releases the
        /// owned objects.
        /// </summary>
        ~ProposalBO()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the owned objects and suppresses finalization, since nothing is left for the
        /// finalizer to do.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Disposes PO and each field that is still set, then nulls it, so a second Dispose finds
        /// nothing to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (PO != null)
                {
                    ((ProposalPO)PO).Dispose();
                    PO = null;
                }

                if (proposalAddressPO != null)
                {
                    proposalAddressPO.Dispose();
                    proposalAddressPO = null;
                }
                if (QToPCpo != null)
                {
                    QToPCpo.Dispose();
                    QToPCpo = null;
                }
                if (blacklistPo != null)
                {
                    blacklistPo.Dispose();
                    blacklistPo = null;
                }
                if (configPo != null)
                {
                    configPo.Dispose();
                    configPo = null;
                }
                if (extNumberPO != null)
                {
                    extNumberPO.Dispose();
                    extNumberPO = null;
                }
            }
        }

        #endregion

        /// <summary>
        /// Forwards the application number and both flags to ProposalPO.UpdateVehicleForFAUpdate,
        /// with null as the last argument.
        /// </summary>
        public void UpdateVehicleAndRentalDetail(string aPPLICATION_NUMBER, string vdTaken, string contDisb)
        {
            try
            {
                ((ProposalPO)PO).UpdateVehicleForFAUpdate(aPPLICATION_NUMBER, vdTaken, contDisb, null);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Updates the contract detail for the application through ProposalPO.
        /// </summary>
        public void UpdateContractDetailLPR(string aPPLICATION_NUMBER)
        {
            try
            {
                ((ProposalPO)PO).UpdateContractDetailLPR(aPPLICATION_NUMBER);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Passes the int expType with the application number to ProposalPO.
        /// </summary>
        public void UpdateAppExpRecalcInd(string applicationNumber, int expType)
        {
            try
            {
                ((ProposalPO)PO).UpdateAppExpRecalcInd(applicationNumber, expType);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Returns the database system date, or the default DateTime (DateTime.MinValue) when the
        /// call fails and the handler returns.
        /// </summary>
        public DateTime GetSysDateFromDB()
        {
            DateTime sysDate = new DateTime() ;
            try
            {
                sysDate=((ProposalPO)PO).GetSysDateFromDB();
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
            return sysDate;
        }

        /// <summary>
        /// Forwards the status, the target user and date, and the acting user name to ProposalPO.
        /// </summary>
        public void UpdateAppSubmissionData(string applicationNumber, string applicationStatus, 
            string submittedToUser, DateTime submittedToDate, string userName)
        { 
            try
            {
                ((ProposalPO)PO).UpdateAppSubmissionData(applicationNumber,applicationStatus,submittedToUser,submittedToDate,userName);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp, "BusinessPolicy");
            }
        }

        /// <summary>
        /// dealerId may be null and is stored in the Hashtable as it is. Returns null when the read
        /// fails and the handler returns.
        /// </summary>
        public List<AFFILIATED_COMPANY_LOOKUP> GetAffiliatedCompanies(decimal? dealerId)
        {
            try
            {
                AFFILIATED_COMPANY_LOOKUPPO objPo = new AFFILIATED_COMPANY_LOOKUPPO(null);
                Hashtable ht = new Hashtable();
                ht.Add("DEALERID", dealerId);
                return objPo.ReadList(ht);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return null;
        }
        /// <summary>
        /// Works like GetAffiliatedCompanies but reads the company details list.
        /// </summary>
        public List<AFFILIATED_COMPANIES_DETAILS> GetAffiliatedCompaniesDetails(decimal? dealerId)
        {
            try
            {
                AFFILIATED_COMPANIES_DETAILSPO objPo = new AFFILIATED_COMPANIES_DETAILSPO(null);
                Hashtable ht = new Hashtable();
                ht.Add("DEALERID", dealerId);
                return objPo.ReadList(ht);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return null;
        }
    }

}
