using System;
using System.Xml.Serialization;
using Cap.Business.Components.ExternalInterfaces;
using Cap.Business.Contracts;
using Cap.Business.Contracts.CustomInfos;
using Cap.Exceptions;
using Cap.Infrastructure.Entities;
using Cap.Infrastructure.Entities.Common;
using Cap.Infrastructure.Entities.Enum;
using Cap.Infrastructure.Entities.FundingAnalysis;
using Cap.Infrastructure.Entities.LookUp;
using Cap.Infrastructure.Entities.Proposal;
using Cap.Persistence.Components;
using Cap.Persistence.Components.AssetSearch;
using Cap.Persistence.Components.ConfigParameters;
using Cap.Persistence.Components.ExternalInterfaces;
using Cap.Persistence.Components.Proposal;
using CAP.Business.Contracts.CustomInfos;
using AssetSearchEntity = Cap.Infrastructure.Entities.LookUp.AssetSearch;

namespace Cap.Business.Components.AssetSearch
{
    /// <summary>
    /// AssetSearchBO implements all
    /// the business rules and logic for the AssetSearch entity.
    /// </summary>
    public class AssetSearchBO : BusinessObject, IDisposable
    {
        /// <summary>
        /// Constructor that assigns value to the PO object.
        /// </summary>
        public AssetSearchBO()
        {
            // The cached PO is used only by SortAssetList and ReadAllAssets and released by
            // Dispose; the search and fee methods create their own.
            PO = new AssetSearchPO();
        }

        /// <summary>
        /// This method returns an empty AssetSearch entity object.
        /// </summary>
        /// <returns>An empty AssetSearch entity.</returns>
        public AssetSearchEntity SearchAssetList(string assetMakeDescription, string assetModelDescription, string vehicleTypeDescription, string assetSubtypeDescription, string assetModelcodeDescription)
        {
            // Filters are ignored, so callers always get an entity with no rows.
            return new AssetSearchEntity();
        }


        /// <summary>
        /// This method adds the sorted details of the matching assets in an AssetSearch
        /// entity object.
        /// </summary>
        /// <returns>An AssetSearch entity that holds the sorted assets.</returns>
        public AssetSearchEntity SortAssetList(string assetSortDescription,string assetMakeDescription, string assetModelDescription, string vehicleTypeDescription, string assetSubtypeDescription, string assetModelcodeDescription)
        {
            // Created before the try so a caller gets an entity back even when the sort fails.
            AssetSearchEntity AssetEntity= new AssetSearchEntity();
            try
            {
                // The cast assumes the constructor's AssetSearchPO is still in place; after
                // Dispose, PO is null and the call fails inside the try.
                // The persistence layer fills the entity's DataSource in place; nothing is
                // returned.
                ((AssetSearchPO)PO).SortAsset(assetSortDescription, assetMakeDescription, assetModelDescription,
                                  vehicleTypeDescription, assetSubtypeDescription, assetModelcodeDescription, AssetEntity.DataSource);

            }
            catch (Exception ex)
            {
                // Errors go to the handler instead of the caller, so a failed sort may look like
                // an empty result.
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return AssetEntity;
        }

        /// <summary>
        /// This methos adds the details of all the assets in an AssetSearch
        /// entity object.
        /// </summary>
        /// <returns>An AssetSearch entity that holds all the assets.</returns>
        public AssetSearchEntity ReadAllAssets()
        {
            // On failure the caller gets this entity with whatever rows were loaded before the
            // error, possibly none.
            AssetSearchEntity AssetEntity = new AssetSearchEntity();
            try
            {
                ((AssetSearchPO)PO).ReadAll(AssetEntity.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return AssetEntity ;
        }

        /// <summary>
        /// Uses a fresh AssetSearchPO, not the cached one, so it still works after Dispose; that
        /// instance is never disposed here.
        /// </summary>
        public AssetSearchEntity SearchAllAssets(
            string BPId,
            string FPType
            )
        {
            // Returned even on failure, so an empty DataSource does not prove no assets matched.
            AssetSearchEntity AssetEntity = new AssetSearchEntity();
            try
            {
                AssetSearchPO AssetPO = new AssetSearchPO();
                AssetPO.SearchAll(BPId, FPType, AssetEntity.DataSource);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return AssetEntity;
        }


        /// <summary>
        /// Arguments are passed through unchanged in this order; any null or empty handling is left
        /// to the persistence layer.
        /// </summary>
        public AssetSearchEntity SearchAssets(
            string P_BUSINESS_PARTNER_ID,
            string P_FP_TYPE,
            string P_FINANCIAL_PRODUCT_ID,
            string P_ASSET_MAKE_CDE,
            string P_ASSET_BRAND_CDE,
            string P_ASSET_MODEL_CDE,
            string P_MIOCN_ID,
            string P_VEHICLE_TYPE_CDE,
            string P_VEHICLE_SUBTYP_CDE
            )
        {
            // Like the other searches, failures leave this entity empty instead of throwing.
            AssetSearchEntity AssetEntity = new AssetSearchEntity();
            try
            {
                // A fresh PO per call, not disposed here, so its lifetime is not tied to this
                // object's Dispose.
                AssetSearchPO AssetPO = new AssetSearchPO();
                AssetPO.SearchAsset(P_BUSINESS_PARTNER_ID, P_FP_TYPE, P_FINANCIAL_PRODUCT_ID, P_ASSET_MAKE_CDE, P_ASSET_BRAND_CDE, P_ASSET_MODEL_CDE, P_MIOCN_ID, P_VEHICLE_TYPE_CDE, P_VEHICLE_SUBTYP_CDE, AssetEntity.DataSource);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return AssetEntity;                        
        }

        /// <summary>
        /// None of the arguments are read, and the config object below is never queried.
        /// </summary>
        public AssetDetailResponse GetAssetDetail(string assetMake, string assetModel, string miocn, string modelNum, string vehicleType, string vehicleSubType)
        {
            AssetDetailResponse resp = new AssetDetailResponse();
            // Every field starts at zero or empty and is copied unchanged into the response, so
            // Price and ServiceFeeAmt are always 0.
            decimal gov_buy_price = 0;
            decimal gov_srvc_fee_amt = 0;
            string transmission = string.Empty;
            string engineSize = string.Empty;
            string tankCapacity = string.Empty;
            string body = string.Empty;
            string passengerCapacity = string.Empty;
            string unladeMaxWeight = string.Empty;
            string laidMaxWeight = string.Empty;
            string asscc = string.Empty;

            try
            {
                //get Government Setting values
                 ConfigParametersPO cpPO = new ConfigParametersPO();

                 //get GOV BUY PRICE
                 resp.Price = gov_buy_price;
                 //get GOV SRVC FEE AMT
                 resp.ServiceFeeAmt = gov_srvc_fee_amt;

                 // The spec fields are always string.Empty, never null.
                 resp.Transmission = transmission;
                 resp.EngineSize = engineSize;
                 resp.TankCapacity = tankCapacity;
                 resp.Body = body;
                 resp.PassengerCapacity = passengerCapacity;
                 resp.UnladeMaxWeight = unladeMaxWeight;
                 resp.LaidMaxWeight = laidMaxWeight;

                 resp.AssetCC = asscc;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return resp;
        }



        /// <summary>
        /// A failed lookup reaches the caller through the handler, which rethrows.
        /// </summary>
        public double AssetLeaseServiceFee(string Make, string Model)
        {
            double serviceFee = 0;
            try
            {
                AssetSearchPO assetPO = new AssetSearchPO();
                serviceFee = assetPO.AssetLeaseServiceFee(Make, Model);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return serviceFee;
        }

        // Finalize Method
        ~AssetSearchBO()
        {
            // From the finalizer the PO is left alone, since it may already have been finalized.
            Dispose(false);
        }

        #region IDisposable Members
        /// <summary>
        /// Method to implement IDisposable
        /// </summary>
        public void Dispose()
        {
            //Call the overloaded method
            Dispose(true);
            // Dispose already released the PO, so the finalizer has nothing more to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Method to release resources.
        /// </summary>
        /// <param name="disposing">determines from where dispose was called</param>
        protected virtual void Dispose(bool disposing)
        {
            // The null check lets Dispose be called twice; the second call does nothing.
            if (disposing && PO != null)
            {
                ((AssetSearchPO)PO).Dispose();
                // Clearing PO makes any later SortAssetList or ReadAllAssets fail inside its try,
                // so they return an empty entity.
                PO = null;
            }
        }
        #endregion 
    }
}
