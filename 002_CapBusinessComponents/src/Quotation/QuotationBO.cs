/*
 * Wraps the quotation persistence objects for the business layer and sends every failure to
 * ExceptionHandler under the "BusinessPolicy" policy. Two entity models are handled. The
 * dataset-backed QuotationEntity goes through the QuotationPO held in PO, while the contract
 * QuotationEntity used by the ...Gen methods goes through a QuotationEntityPO created for each
 * call. Before a new quotation is saved, its number is obtained and copied onto every child row or
 * collection, so the header and its details share one QUOT_NO. The drop-down and lookup readers
 * each create a persistence object, fill a fresh entity and dispose the object again before
 * returning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Web.Services.Protocols;
using Cap.Persistence.Components.Proposal;
using Cap.Persistence.Components.ApplicationStageTM;
using Cap.Persistence.Components.PersistenceTM;
using Cap.Infrastructure.Entities;
using Cap.Infrastructure.Entities.Quotation;
using Cap.Infrastructure.Entities.ConfigParameters;
using Cap.Infrastructure.Entities.Descriptions;
using Cap.Infrastructure.Entities.PersistenceTM;
using Cap.Infrastructure.Entities.WorkList.WorkListListItem;
using Cap.Infrastructure.Entities.LookUp;
using Cap.Exceptions;
using Cap.Business.Components.Proposal;
using Cap.Persistence.Components.Quotation;
using Cap.Persistence.Components.Lookup;
using Cap.Persistence.Components.ConfigParameters;
using NFS.Persistence.DAL.Quotation;
using CAP.Business.Contracts;
using SolvaBex.Core.Entities.Collection;
namespace Cap.Business.Components.Quotation
{
    /// <summary>
    /// Defines methods that encapsulate business logic for Quotation Business Objects (BOs)
    /// </summary>
    /// <remarks>
    /// Quotation is delegated to equip the salesman with quotations pertaining to gross rental charges
    /// </remarks>
    public class QuotationBO : BusinessObject , IDisposable
    {
        #region Private Variables
        /// <summary>
        /// Each lookup persistence object is created at the start of its method and is disposed and
        /// set to null in that method's finally block, so a field is non-null only while its call
        /// is running; Dispose(bool) releases any that are still set.
        /// </summary>
        private QuotationDDLPO quotationDDLPO;
        private QuotationEnumPO objQuotEnum;
        private DDLProductTypePO objProductTypePO;
        private DDLDealerPO objDealerPO;
        private ConfigParametersPO objConfigParametersPO;
        private DDLBranchPO objBranchPO;
        private DDLZonePO objZonePO;
        private DDLShowroomPO objShowroomPO;
        private DDLMarketingPersonPO objMarketingPersonPO;
        /// <summary>
        /// Created and released only inside SetQuotationNo; Dispose(bool) does not touch it and
        /// relies on that method's finally block instead.
        /// </summary>
        private QuotationToProposalConverter QToPCpo;
        #endregion
        #region Constructors

        public QuotationBO()
        {
            // GetQuotationNumber casts PO to QuotationPO, so PO must keep that type; after Dispose
            // it is null.
            this.PO = new QuotationPO();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Asks QuotationPO for the number to use for a quotation of the given dealer; Insert
        /// passes an empty string here in place of a header number of "-1". If the call fails and
        /// the handler returns, the result is string.Empty, which Insert treats as no number
        /// issued.
        /// </summary>
        public string GetQuotationNumber(decimal dealerId, string quotationNumber)
        {
            string quotNo = string.Empty;
            
            try
            {
                quotNo = ((QuotationPO)this.PO).GetQuotationNumber(dealerId, quotationNumber);
            }
            catch (Exception ex)
            {
                quotNo = string.Empty;
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return quotNo;
        }
        /// <summary>
        /// Calls the Read method of data component.
        /// </summary>
        /// <param name="quotationNumber">quotationNumber</param>
        public QuotationEntity Read(string quotationNumber)
        {
            // The entity is created before the try, so a failed read that the handler lets through
            // still returns an entity rather than null.
            QuotationEntity objQuote = new QuotationEntity();
            try
            {
                this.PO.Read(quotationNumber, objQuote.DataSource);

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return objQuote;
        }

        public CAP.Business.Contracts.Quotation.QuotationEntity ReadGen(string quotationNumber)
        {
            CAP.Business.Contracts.Quotation.QuotationEntity objQuote = new CAP.Business.Contracts.Quotation.QuotationEntity();

            try
            {
                // Reads through the contract entity model with a filter table keyed by column
                // name; only QUOT_NO is set, so the filter is on the quotation number alone.
                QuotationEntityPO objPO = new QuotationEntityPO(null);

                Hashtable hs = new Hashtable();

                hs.Add("QUOT_NO", quotationNumber);

                GenericCollection<CAP.Business.Contracts.Quotation.QuotationEntity> quotationResults = objPO.Read(hs);
                // When nothing matches, the caller gets the blank entity created above rather than
                // null.
                if (quotationResults.HasRows)
                {
                    objQuote = quotationResults[0];
                }
            }
            catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return objQuote;
        }

        /// <summary>
        /// Read Quotation Multi asset configuration
        /// </summary>
        /// <returns>return result as "Y" if multiasset configuration is configure in setup otherwise returns "N"</returns>
        public string ReadMultiAssetConfiguration()
        {
            // Uses its own QuotationPO rather than the one in PO and disposes it in finally, so
            // this still works after the object's PO has been released.
            QuotationPO quotationPO = new QuotationPO();
            string result = "";

            try
            {
                // On a handled failure, result stays "", which is neither "Y" nor "N".
                result = quotationPO.ReadMultiAssetConfiguration();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                quotationPO.Dispose();
                quotationPO = null;
            }

            return result;
        }
        /// <summary>
        /// Calls the Write method of data component.
        /// </summary>
        /// <param name="objQuote">QuotationEntity</param>
        public string Insert(QuotationEntity objQuote)
        {
            string _quotNo = "";
            // The date is stamped before the try block, so an entity with no header row throws
            // here without passing through ExceptionHandler.
            objQuote.QuotationHeader[0].QUOT_DATE = DateTime.Now;
            try
            {
                decimal dealerId = objQuote.QuotationHeader[0].BP_BRANCH_ID;
                _quotNo = objQuote.QuotationHeader[0].QUOT_NO;
                // A header number of "-1" is turned into "" before the lookup, so
                // GetQuotationNumber receives an empty string rather than "-1".
                if (_quotNo == "-1")
                    _quotNo = "";
                _quotNo = GetQuotationNumber(dealerId, _quotNo);
                objQuote.QuotationHeader[0].QUOT_NO = _quotNo;
                // The issued number is copied onto every detail row and every rental detail row,
                // so the child rows carry the same QUOT_NO as the header they are saved with.
                foreach (DataRow objRow in objQuote.QuotationDetail.Rows)
                {
                    objRow["QUOT_NO"] = _quotNo;
                }
                foreach (DataRow objRow in objQuote.QuotationRentalDetail.Rows)
                {
                    objRow["QUOT_NO"] = _quotNo;
                }
                // Nothing is inserted when no number was issued.
                if (_quotNo != "")
                {
                    // Header, detail and rental rows are saved together through the entity's
                    // single DataSource.
                    this.PO.Insert(objQuote.DataSource);

                }
                
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }

            // A failed insert reaches the caller through the handler, which rethrows.
            return _quotNo;

        }

        /// <summary>
        /// Saves a contract-model quotation under a newly issued number and returns that number. It
        /// returns "-1" when SetQuotationNo gives back null or "-1". compCode is passed to
        /// SetQuotationNo as its branch argument.
        /// </summary>
        public string InsertGen(string compCode, CAP.Business.Contracts.Quotation.QuotationEntity objQuote)
        {
            string _quotNo = "";
            objQuote.QUOTATION_HEADER[0].QUOT_DATE = DateTime.Now;

            try
            {
                // A null quotation ID makes SetQuotationNo use the single-argument GetQuotationNo.
                // On success, the number is already written into every collection of objQuote
                // before the insert below.
                _quotNo= SetQuotationNo(null,compCode,objQuote);
                using (QuotationEntityPO objPO = new QuotationEntityPO(null))
                {
                    if (_quotNo != null && _quotNo != "-1")
                    {
                        objPO.InsertEntity(objQuote);
                    }
                    else
                    {
                        // Returning from inside the using block still disposes objPO; nothing is
                        // inserted on this path.
                        return "-1";
                    }
                }
            }
            catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return _quotNo;
        }

        /// <summary>
        /// Gets a quotation number from QuotationToProposalConverter, choosing the overload by
        /// whether quotationID is null, and stamps that number onto the entity. An empty number
        /// makes it return null, which InsertGen maps to "-1". The converter is disposed in finally
        /// on every path, including that early return.
        /// </summary>
        private string SetQuotationNo(string quotationID, string branchID, CAP.Business.Contracts.Quotation.QuotationEntity objQuot)
        {

            string _quotNo = "";
            QToPCpo = new QuotationToProposalConverter();
            try
            {
                if (quotationID == null)
                    _quotNo = QToPCpo.GetQuotationNo(branchID);
                else
                    _quotNo = QToPCpo.GetQuotationNo(quotationID, branchID);

                if (_quotNo != "")
                {
                    SetQuotationIDInEntity(_quotNo, objQuot);
                }
                else 
                {
                    return null;
                }
            }
            catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                QToPCpo.Dispose();
                QToPCpo = null;
            }
            return _quotNo;
        }

        /// <summary>
        /// Writes quotNo into the QUOT_NO property of every item in the entity's generic
        /// collections. It returns false only for an empty string. Null is not rejected and is
        /// written as null, and true is also returned after a handled exception.
        /// </summary>
        public bool SetQuotationIDInEntity(string quotNo, CAP.Business.Contracts.Quotation.QuotationEntity objQuot)
        {
            try
            {
                if (quotNo != "")
                {
                    SetValue(objQuot, "QUOT_NO", quotNo);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                ExceptionHandler.HandleException(Ex, "BusinessPolicy");
            }

            return true;
        }
        /// <summary>
        /// Sets propertyName, matched case-insensitively, on every item of every non-null
        /// generic-typed public property of obj; non-generic properties of obj itself are left
        /// alone. Every item reached must expose a public instance property of that name that
        /// accepts a string, otherwise GetProperty returns null and the call throws. For example,
        /// an entity with a header list of one row and a detail list of three rows gets four items
        /// updated.
        /// </summary>
        public static void SetValue(object obj, string propertyName, string value)
        {
            foreach (PropertyInfo property in obj.GetType().GetProperties())
            {
                if (property.PropertyType.IsGenericType)
                {
                    var underlyingList = obj.GetType().GetProperty(property.Name).GetValue(obj, null);
                    if (underlyingList != null)
                    {
                        foreach (var item in (System.Collections.IEnumerable)underlyingList)
                        {
                            item.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(item, value);
                        }
                    }
                }
            }
        }
        public string UpdateGen(CAP.Business.Contracts.Quotation.QuotationEntity objQuot)
        {
            try
            {
                // The header's own number is pushed onto every collection first, so detail rows
                // that carry a different number, or none, are saved under the header's number.
                SetQuotationIDInEntity(objQuot.QUOTATION_HEADER[0].QUOT_NO, objQuot);
                using (QuotationEntityPO objPO = new QuotationEntityPO(null))
                {
                    objPO.UpdateEntity(objQuot);
                }
            }
            catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            // This is read outside the try, so it returns the header number even when the update
            // failed and was handled, and it throws if the header collection is empty.
            return objQuot.QUOTATION_HEADER[0].QUOT_NO;
        }

        public void Update(QuotationEntity objQuote)
        {
            try
            {
                this.PO.Update(objQuote.DataSource);

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }
        }

        /// <summary>
        /// This function is developed to convert Quotation to Proposal.
        /// </summary>
        /// <param name="quotationNumber">This quotation number used to convert Quotation to Proposal</param>
        /// <param name="companyCode">Company code  used to convert Quotation to Proposal</param>
        /// <param name="identificationCode">ind used to convert Quotation to Proposal</param>
        /// <returns>Returns Proposal Number</returns>
        public string ConvertQuotationToProposal(string quotationNumber, string companyCode, string identificationCode)
        {

            // ProposalBO performs the conversion. This method only scopes it in a using block so
            // the proposal object is disposed, and it returns "" when the conversion fails and the
            // handler returns.
            string proposalNumber = "";
            try
            {
                using (ProposalBO proposalBo = new ProposalBO())
                {
                    proposalNumber = proposalBo.ConvertQuotationToProposal(quotationNumber, companyCode, identificationCode);

                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return proposalNumber;
        }
        /// <summary>
        /// Fills one QuotationDDL entity with all the quotation drop-down lists in a single
        /// persistence call.
        /// </summary>
        public QuotationDDL GetAllDDls()
        {
            QuotationDDL objDDl = new QuotationDDL();
            quotationDDLPO = new QuotationDDLPO();
            try
            {
                quotationDDLPO.GetAllDDLs(objDDl.DataSource);

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }
            finally
            {
                quotationDDLPO.Dispose();
                quotationDDLPO = null;
            }
            return objDDl;
        }

        public QuotationEnums GetAllEnums()
        {
            QuotationEnums objEnum = new QuotationEnums();
            objQuotEnum = new QuotationEnumPO();
            try
            {
                objQuotEnum.GetAllEnum(objEnum.DataSource);

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }
            finally
            {
                objQuotEnum.Dispose();
                objQuotEnum = null;
            }
            return objEnum;
        }

        public ProductTypeDDLEntity GetProductTypeList(string productGroupId)
        {
            ProductTypeDDLEntity productTypeDdl = new ProductTypeDDLEntity();
            objProductTypePO = new DDLProductTypePO();
            try
            {
                objProductTypePO.Read(productGroupId, productTypeDdl.DataSource);

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }
            finally
            {
                objProductTypePO.Dispose();
                objProductTypePO = null;
            }
            return productTypeDdl;
        }

        /// <summary>
        /// The persistence call writes the code through a ref argument; if that call fails and is
        /// handled, the initial "" is returned.
        /// </summary>
        public string GetLegalStatCode(long DealerID)
        {
            string legalStatCode = "";

            objDealerPO = new DDLDealerPO();

            try
            {
                objDealerPO.GetLegalStCode(DealerID, ref legalStatCode);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                objDealerPO.Dispose();
                objDealerPO = null;
            }

            return legalStatCode;
        }

        /// <summary>
        /// As with the legal status code, the rate comes back through a ref argument and stays 0 on
        /// a handled failure.
        /// </summary>
        public Decimal GetVatPct()
        {
            Decimal vatPct = 0;
            objConfigParametersPO = new ConfigParametersPO();
            try
            {
                objConfigParametersPO.GetVATPct(ref vatPct);
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }
            finally
            {
                objConfigParametersPO.Dispose();
                objConfigParametersPO = null;
            }
            return vatPct;
        }

        public BranchDDlEntity GetBranchList(string CompanyId)
        {
            BranchDDlEntity ddlBranch = new BranchDDlEntity();
            objBranchPO = new DDLBranchPO();
            try
            {
                objBranchPO.Read(CompanyId, ddlBranch.DataSource);
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }
            finally
            {
                objBranchPO.Dispose();
                objBranchPO = null;
            }
            return ddlBranch;
        }


        /// <summary>
        /// The lookup readers each pass their key straight to the persistence Read: branches are
        /// read per company, zones per branch, showrooms per dealer and marketing persons per zone.
        /// </summary>
        public ZoneDDLEntity GetZoneList(string branchId)
        {
            ZoneDDLEntity ddlZone = new ZoneDDLEntity();
            objZonePO = new DDLZonePO();
            try
            {
                objZonePO.Read(branchId, ddlZone.DataSource);

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }
            finally
            {
                objZonePO.Dispose();
                objZonePO = null;
            }
            return ddlZone;
        }

        public ShowRoomDDLEntity GetShowroomList(string dealerId)
        {
            ShowRoomDDLEntity ddlShowroom = new ShowRoomDDLEntity();
            objShowroomPO = new DDLShowroomPO();
            try
            {
                objShowroomPO.Read(dealerId, ddlShowroom.DataSource);

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }
            finally
            {
                objShowroomPO.Dispose();
                objShowroomPO = null;
            }
            return ddlShowroom;
        }

        public MarketingPersonDDLEntity GetMarketingPersonList(string zoneId)
        {
            MarketingPersonDDLEntity ddlMarketingPerson = new MarketingPersonDDLEntity();
            objMarketingPersonPO = new DDLMarketingPersonPO();
            try
            {
                objMarketingPersonPO.Read(zoneId, ddlMarketingPerson.DataSource);

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }
            finally
            {
                objMarketingPersonPO.Dispose();
                objMarketingPersonPO = null;
            }
            return ddlMarketingPerson;
        }

        public ConfigParametersEntity GetProdTypeParameters(long productTypeId)
        {
            ConfigParametersEntity cnfgParamEntity = new ConfigParametersEntity();
            objConfigParametersPO = new ConfigParametersPO();
            try
            {
            }
            finally
            {
                objConfigParametersPO.Dispose();
                objConfigParametersPO = null;
            }
            return cnfgParamEntity;
        }
        #endregion
        #region IDisposable Members
        /// <summary>
        /// The finalizer passes false, and Dispose(bool) releases nothing in that case, so
        /// persistence objects are released only through an explicit Dispose call or a using block.
        /// </summary>
        ~QuotationBO()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only the persistence objects are released, and only when called with true; each one is
        /// nulled after disposal, so a second Dispose call does nothing further.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (PO != null)
                {
                    this.PO.Dispose();
                    this.PO = null;
                }
                if (this.quotationDDLPO != null)
                {
                    quotationDDLPO.Dispose();
                    quotationDDLPO = null;
                }
                if (objQuotEnum != null)
                {
                    objQuotEnum.Dispose();
                    objQuotEnum = null;
                }
                if (objProductTypePO != null)
                {
                    objProductTypePO.Dispose();
                    objProductTypePO = null;
                }
                if (this.objDealerPO != null)
                {
                    objDealerPO.Dispose();
                    objDealerPO = null;
                }
                if (this.objConfigParametersPO != null)
                {
                    objConfigParametersPO.Dispose();
                    objConfigParametersPO = null;
                }
                if (this.objBranchPO != null)
                {
                    objBranchPO.Dispose();
                    objBranchPO = null;
                }
                if (this.objZonePO != null)
                {
                    objZonePO.Dispose();
                    objZonePO = null;
                }
                if (this.objShowroomPO != null)
                {
                    objShowroomPO.Dispose();
                    objShowroomPO = null;
                }
                if (this.objMarketingPersonPO != null)
                {
                    objMarketingPersonPO.Dispose();
                    objMarketingPersonPO = null;
                }
            }
        }
        #endregion

    }
}
