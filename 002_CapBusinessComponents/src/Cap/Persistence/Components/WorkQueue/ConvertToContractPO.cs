using System;
using System.Data;
using Cap.Exceptions;

namespace Cap.Persistence.Components.WorkQueue
{
    /// <summary>
    /// The contract stage of an application (CONVERT_TO_CONTRACT) with its dates (CONTRACT_DETAIL),
    /// assets (AST_INVENTORY_LIST), documents and print authorizations (PRINT_AUTHORIZATION).
    /// </summary>
    public class ConvertToContractPO : PersistenceObject
    {
        public override void Read(string applicationNumber, DataSet ds)
        {
            Fill(ds, "CONVERT_TO_CONTRACT", "select * from convert_to_contract where application_number = @p0", applicationNumber);
            Fill(ds, "CONTRACT_DETAIL", "select * from contract_detail where application_number = @p0", applicationNumber);
        }

        public void ReadContractAsset(string applicationNumber, DataSet ds)
        {
            Fill(ds, "AST_INVENTORY_LIST", "select * from ast_inventory_list where application_number = @p0 order by asset_id", applicationNumber);
        }

        public void ReadContractDocument(string applicationNumber, DataSet ds)
        {
            Fill(ds, "DOCUMENT_UPLOADING", "select * from documentuploadingentity where application_number = @p0", applicationNumber);
        }

        /// <summary>
        /// Throws unless the user holds an approved ("A") print authorization of the application
        /// that no printed document has used yet.
        /// </summary>
        public void CheckPrintingAuthorization(string applicationNumber, string userId)
        {
            if (Scalar("select 1 from print_authorization where application_number = @p0 and from_user = @p1 and action_cde = 'A' and document_cde is null", applicationNumber, userId) == null)
            {
                throw new BaseApplicationException("No print authorization for " + userId + " on " + applicationNumber);
            }
        }

        /// <summary>
        /// The contract status code of the application, or "" when it has none.
        /// </summary>
        public string CheckContractStatus(string applicationNumber)
        {
            return Convert.ToString(Scalar("select contract_status_cde from convert_to_contract where application_number = @p0", applicationNumber));
        }

        /// <summary>
        /// Marks the user's approved authorization as used by the printed document.
        /// </summary>
        public void UpdatePrintAuthorizationStatus(string applicationNumber, string userId, string documentCode)
        {
            Execute("update print_authorization set document_cde = @p2 where application_number = @p0 and from_user = @p1 and action_cde = 'A' and document_cde is null", applicationNumber, userId, documentCode);
        }

        public void UpdateContractDates(DataSet ds)
        {
            Save(ds, "CONTRACT_DETAIL", DataViewRowState.ModifiedCurrent);
        }

        public override void Update(DataSet ds)
        {
            Save(ds, "CONVERT_TO_CONTRACT", DataViewRowState.Added | DataViewRowState.ModifiedCurrent);
        }

        public void InsertPrintAuthorization(string applicationNumber, string fromUser, string toUser, string actionCode, string requestReason)
        {
            Execute("insert into print_authorization (application_number, from_user, to_user, action_cde, request_reason) values (@p0, @p1, @p2, @p3, @p4)",
                applicationNumber, fromUser, toUser, actionCode, requestReason);
        }

        /// <summary>
        /// Records the decision of the authorizing user (fromUser) on the open requests of toUser.
        /// </summary>
        public void UpdatePrintAuthorization(string applicationNumber, string fromUser, string toUser, string actionCode, string decisionReason)
        {
            Execute("update print_authorization set action_cde = @p3, decision_reason = @p4 where application_number = @p0 and to_user = @p1 and from_user = @p2 and decision_reason is null",
                applicationNumber, fromUser, toUser, actionCode, decisionReason);
        }

        /// <summary>
        /// Sets the model data of the application's asset; returns { "T" } when the asset was
        /// found, else { "F" }.
        /// </summary>
        public string[] UpdateModelInfo(string applicationNumber, string assetId, string modelCode, string makeCode, decimal assetPrice, string transmission,
            string vehicleBody, string engineCc, string vinNumber, string engineNumber, DateTime estDeliveryDate)
        {
            int rows = Execute("update ast_inventory_list set model_cde = @p2, make_cde = @p3, asset_price = @p4, transmission = @p5, vehicle_body = @p6, engine_cc = @p7, vin_number = @p8, engine_number = @p9, est_delivery_dte = @p10 where application_number = @p0 and asset_id = @p1",
                applicationNumber, assetId, modelCode, makeCode, assetPrice, transmission, vehicleBody, engineCc, vinNumber, engineNumber, estDeliveryDate);
            return new string[] { rows > 0 ? "T" : "F" };
        }
    }
}
