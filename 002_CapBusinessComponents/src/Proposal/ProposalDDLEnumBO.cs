/*
 * Loads drop-down and enumeration data for the proposal screen from several lookup persistence
 * objects. Most methods create their persistence object, store it in a field and run one read into
 * an entity's DataSource or a new DataSet. They then dispose the object in finally and set the
 * field back to null. The fields are therefore non-null only while a call runs, and Dispose(bool)
 * releases whatever is still set. The DataView methods return the DefaultView of one named table,
 * or an empty DataView when the read or the table lookup fails and HandleException returns.
 */
using System;
using Cap.Infrastructure.Entities.Proposal;
using Cap.Infrastructure.Entities.LookUp;
using Cap.Infrastructure.Caching;
using Cap.Persistence.Components;
using Cap.Persistence.Components.Proposal;
using Cap.Persistence.Components.Lookup;
using Cap.Exceptions; 
using System.Data;

namespace Cap.Business.Components.Proposal
{
	/// <summary>
	/// Summary description for ProposalDDLEnumBO.
	/// </summary>

	public class ProposalDDLEnumBO : IDisposable 
	{
        /// <summary>
        /// Shared by GetAllDDLLists and the four filtered lookups for branches, zones, marketing
        /// persons and showrooms; each call replaces it.
        /// </summary>
        private ProposalDDLPO proposalDDLSPO = null;
        private DDLMakePO MakePO = null;
        private DDLProductTypePO prodTypePO = null;
        private ProposalEnumPO proposalEnumPO = null;
        private DDLModelPO modelPO = null;
        /// <summary>
        /// Used only by GetDocument.
        /// </summary>
        private DDLDocumentTrackingPO docPO = null;
        /// <summary>
        /// Used only by GetBranches.
        /// </summary>
        private DDLBranchPO objBranchPO=null;

        /// <summary>
        /// Creates no persistence objects; each method builds the one it needs.
        /// </summary>
        public ProposalDDLEnumBO()
        {
        }

        //This Method is responsible to get all Dropdowns for Proposal Screen
        public ProposalDDLEntity GetAllDDLLists()
        {
            proposalDDLSPO = new ProposalDDLPO();
            ProposalDDLEntity LookUpEntity = new ProposalDDLEntity();
            try
            {
                // Reads into the new entity's DataSource; the entity is returned even if the read
                // fails and HandleException returns.
                proposalDDLSPO.GetAllDDLs(LookUpEntity.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex,"BusinessPolicy");
            }
            finally
            {
                // Runs whether the read succeeds or fails, so the PO is released before the method
                // returns.
                proposalDDLSPO.Dispose();
                proposalDDLSPO = null;
            }
            return LookUpEntity;
        }


        public ProposalDDLEntity GetBranchesByCompany(string companyID)
        {
            proposalDDLSPO = new ProposalDDLPO();
            ProposalDDLEntity LookUpEntity = new ProposalDDLEntity();
            try
            {
                // Filters by the given company id. Each call returns a fresh entity, so results of
                // earlier calls are not merged in.
                proposalDDLSPO.GetBranchesByCompany(companyID,LookUpEntity.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex,"BusinessPolicy");
            }
            finally
            {
                proposalDDLSPO.Dispose();
                proposalDDLSPO = null;
            }
            return LookUpEntity;
        }

        public ProposalDDLEntity GetZonesByBranch(string branchID)
        {
            proposalDDLSPO = new ProposalDDLPO();
            ProposalDDLEntity LookUpEntity = new ProposalDDLEntity();
            try
            {
                // Filters by branch id into a fresh entity, in the same way as
                // GetBranchesByCompany.
                proposalDDLSPO.GetZonesByBranch(branchID,LookUpEntity.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex,"BusinessPolicy");
            }
            finally
            {
                proposalDDLSPO.Dispose();
                proposalDDLSPO = null;
            }
            return LookUpEntity;
        }

        public ProposalDDLEntity GetMarketingPersonByZone(string zoneID)
        {
            proposalDDLSPO = new ProposalDDLPO();
            ProposalDDLEntity LookUpEntity = new ProposalDDLEntity();
            try
            {
                // Filters by zone id into a fresh entity.
                proposalDDLSPO.GetMarketingPersonByZone(zoneID,LookUpEntity.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex,"BusinessPolicy");
            }
            finally
            {
                proposalDDLSPO.Dispose();
                proposalDDLSPO = null;
            }
            return LookUpEntity;
        }

        public ProposalDDLEntity GetShowroomsByDealer(string dealerID)
        {
            proposalDDLSPO = new ProposalDDLPO();
            ProposalDDLEntity LookUpEntity = new ProposalDDLEntity();
            try
            {
                // Filters by dealer id into a fresh entity.
                proposalDDLSPO.GetShowroomsByDealer(dealerID,LookUpEntity.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex,"BusinessPolicy");
            }
            finally
            {
                proposalDDLSPO.Dispose();
                proposalDDLSPO = null;
            }
            return LookUpEntity;
        }

        //This Method is responsible to get the Make at Model level dropdown
        public void GetMake(ProposalDDLEntity pde, string modelId)
        {
            MakePO = new DDLMakePO();
            try
            {
                // Reads into the caller's pde instead of a new entity, so the rows land beside
                // whatever pde already holds; nothing is returned.
                MakePO.Read(modelId,pde.DataSource, null);
            }
            catch(Exception severeException)
            {
                ExceptionHandler.HandleException(severeException,"BusinessPolicy");
            }
            finally
            {
                MakePO.Dispose();
                MakePO = null;
            }
        }

        //This Method is responsible to get the Product Type at Product Group level dropdown
        public void GetProductType(ProposalDDLEntity proposalDDL, string productGroupId)
        {
            prodTypePO = new DDLProductTypePO();
            try
            {
                // Like GetMake, this fills the caller's entity, here keyed by product group id.
                prodTypePO.Read(productGroupId, proposalDDL.DataSource, null);
            }
            catch (Exception severeException)
            {
                ExceptionHandler.HandleException(severeException, "BusinessPolicy");
            }
            finally
            {
                prodTypePO.Dispose();
                prodTypePO = null;
            }
        }

        //This Method is responsible to get all Enum lists for Proposal Screen
        public ProposalEnumsEntity GetAllEnumLists()
        {
            proposalEnumPO = new ProposalEnumPO();
            ProposalEnumsEntity LookUpEntity = new ProposalEnumsEntity();
            try
            {
                // Loads every enum list in one persistence call, with the same dispose-in-finally
                // pattern as the drop-down loads.
                proposalEnumPO.GetAllEnum(LookUpEntity.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex,"BusinessPolicy");
            }
            finally
            {
                proposalEnumPO.Dispose();
                proposalEnumPO = null;
            }
            return LookUpEntity;
        }

        public ModelDDLEntity GetAllModels()
        {
            modelPO = new DDLModelPO();
            ModelDDLEntity modelDDLEntity = new ModelDDLEntity();
            try
            {
                // ReadAll is given no filter value.
                modelPO.ReadAll(modelDDLEntity.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex,"BusinessPolicy");
            }
            finally
            {
                modelPO.Dispose();
                modelPO = null;
            }
            return modelDDLEntity;
        }

        /// <summary>
        /// The default "-1" selects ReadAll, and any other value is treated as an application
        /// number for Read. For example, GetDocument() reads all and GetDocument("A1") reads for
        /// "A1". A null argument throws at Equals inside the try and ends in HandleException.
        /// </summary>
        public DocumentDDLEntity GetDocument(string strAppNo = "-1")
        {
            docPO = new DDLDocumentTrackingPO();
            DocumentDDLEntity docDDLEntity = new DocumentDDLEntity();
            try
            {
                if (strAppNo.Equals("-1"))
                {
                    docPO.ReadAll(docDDLEntity.DataSource, null);
                }
                else
                {
                    docPO.Read(strAppNo,docDDLEntity.DataSource, null);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                docPO.Dispose();
                docPO = null;
            }
            return docDDLEntity;
        }

        public DataView GetBranches(string CompanyID, string UserNME, string BranchID)
        {
            objBranchPO = new DDLBranchPO();
            try
            {
                // A local DataSet, so each call starts with no tables.
                DataSet ds = new DataSet();
                objBranchPO.Read2(CompanyID, UserNME, BranchID, ds, null);
                // The view is built before finally disposes the PO. If Read2 adds no table named
                // BranchLookUp, the indexer gives null and DefaultView throws into the catch.
                return ds.Tables["BranchLookUp"].DefaultView;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
                // Returned when HandleException returns: an empty view with no table, so callers
                // get no rows rather than null.
                return new DataView();
            }
            finally
            {
                objBranchPO.Dispose();
                objBranchPO = null;
            }
        }

        public DataView GetFPs(string strDealerID, string strGroupID, string strProductID, string strAssetMake, string strAssetModel, DateTime applicationDate, string strAssetCondition)
        {
            try
            {
                DataSet ds = new DataSet();
                // The DDLProductTypePO is created inline and not kept in prodTypePO, so
                // Dispose(bool) does not reach it.
                new DDLProductTypePO().Read2(strDealerID, strGroupID, strProductID, strAssetMake, strAssetModel, applicationDate,strAssetCondition, ds, null);
                // A missing Product_TypeLookUp table gives null here, and the resulting exception
                // leads to the empty-view fallback.
                return ds.Tables["Product_TypeLookUp"].DefaultView;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
                return new DataView();
            }
        }

        public DataView GetFPsCopy(string strDealerID, string strGroupID, string strProductID, string strAssetMake, string strAssetModel, DateTime applicationDate, string strAssetCondition)
        {
            try
            {
                DataSet ds = new DataSet();
                // Takes the same arguments and runs the same Read2 query and table as the
                // seven-argument GetFPs.
                new DDLProductTypePO().Read2(strDealerID, strGroupID, strProductID, strAssetMake, strAssetModel, applicationDate, strAssetCondition, ds, null);
                return ds.Tables["Product_TypeLookUp"].DefaultView;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
                return new DataView();
            }
        }

        public DataView GetFilteredFPsCopy(string strDealerID, string strProductID, string strAssetMake, string strAssetModel, DateTime applicationDate, string strAssetCondition)
        {
            try
            {
                DataSet ds = new DataSet();
                // Takes no group id, unlike GetFPsCopy; ReadFilter2 is expected to leave a table
                // named FilteredFPs in ds.
                new DDLProductTypePO().ReadFilter2(strDealerID, strProductID, strAssetMake, strAssetModel, applicationDate, strAssetCondition, ds, null);
                return ds.Tables["FilteredFPs"].DefaultView;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
                // Empty view when the filter read or the table lookup fails.
                return new DataView();
            }
        }

        public DataView GetFPs(string strProductID)
        {
            try
            {
                DataSet ds = new DataSet();
                // Filters by product id only, through Read into the same Product_TypeLookUp table
                // that the Read2 overloads use.
                new DDLProductTypePO().Read(strProductID, ds, null);
                return ds.Tables["Product_TypeLookUp"].DefaultView;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
                return new DataView();
            }
        }


        #region IDisposable Implementation

        /// <summary>
        /// Destructor for object
        /// </summary>
        ~ProposalDDLEnumBO() 
        {
            // Passes false, so the finalizer touches none of the persistence objects.
            Dispose(false);
        }

        /// <summary>
        /// Dispose off the object
        /// </summary>
        public void Dispose() 
        {
			// Take yourself off the Finalization queue 
			// to prevent finalization code for this object
			// from executing a second time.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		/// <summary>
		/// Protected here, unlike the public Dispose(bool) on the PBOC business objects.
		/// </summary>
		protected virtual void Dispose(bool disposing) 
        {
            if (disposing) 
            {
                // Each field is checked because most are null between calls; only a field set by a
                // call still in progress needs releasing.
                if (proposalDDLSPO!=null)
                {
                    proposalDDLSPO.Dispose();
                    // Each field is nulled so that a second Dispose skips it.
                    proposalDDLSPO = null;
                }

                if (MakePO!=null)
                {
                    MakePO.Dispose();
                    MakePO = null;
                }

                if (prodTypePO != null)
                {
                    prodTypePO.Dispose();
                    prodTypePO = null;
                }

                if (proposalEnumPO!=null)
                {
                    proposalEnumPO.Dispose();
                    proposalEnumPO = null;
                }

                if (modelPO != null)
                {
                    modelPO.Dispose();
                    modelPO = null;
                }

                if (docPO != null)
                {
                    docPO.Dispose();
                    docPO = null;
                }

                if (objBranchPO!=null)
                {
                    objBranchPO.Dispose();
                    objBranchPO = null;
                }

            }
        }

        #endregion

    }
}
