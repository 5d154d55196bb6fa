using System;
using System.Data;
using Cap.Infrastructure.Entities.Proposal;
using Cap.Persistence.Components.WorkQueue;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// Proposals: the application with its applicants, exposure findings, assets, contracts and
    /// rentals; their status workflow, settlement requests, duplicate checks and lookups; who
    /// checks and who approves them, their control-panel status and their activated contracts.
    /// </summary>
    public class ProposalPO : PersistenceObject
    {
        private static readonly string[] Application = { "APPLICATION" };
        private static readonly string[] Applicants = { "APPLICANT_TYPE", "APPLICANT_DETAIL", "COMPANY_DETAIL" };
        private static readonly string[] Exposure = { "CAPEXPOSURE", "CMSEXPOSURE" };
        private static readonly string[] BlackList = { "APPLICANT_BLACKLIST" };
        private static readonly string[] Vehicle = { "VEHICLE_DETAIL", "CONTRACT_DETAIL", "PMS_RENTAL_DETAIL" };
        private const DataViewRowState Changes = DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted;

        #region Proposal

        public override void Read(string applicationNumber, DataSet ds)
        {
            Read(applicationNumber, ds, Application, Applicants, Exposure, BlackList, Vehicle);
        }

        public void ReadExp(string applicationNumber, DataSet ds)
        {
            Read(applicationNumber, ds, Application, Exposure, BlackList);
        }

        public void ReadApplicant(string applicationNumber, DataSet ds)
        {
            Read(applicationNumber, ds, Application, Applicants);
        }

        /// <summary>
        /// The application with its assets, contracts and rentals.
        /// </summary>
        public void ReadData_Settlemnt(string applicationNumber, DataSet ds)
        {
            Read(applicationNumber, ds, Application, Vehicle);
        }

        /// <summary>
        /// Writes every row of the proposal as a new row, also rows read under another number (a
        /// revision).
        /// </summary>
        public override void Insert(DataSet ds)
        {
            foreach (DataTable table in ds.Tables)
            {
                foreach (DataRow row in table.Select())
                {
                    if (row.RowState != DataRowState.Added)
                    {
                        row.AcceptChanges();
                        row.SetAdded();
                    }
                }
            }
            Write(ds, DataViewRowState.Added, Application, Applicants, Exposure, BlackList, Vehicle);
        }

        public override void Update(DataSet ds)
        {
            Write(ds, Changes, Application, Applicants, Exposure, BlackList, Vehicle);
        }

        public void updateExposure(DataSet ds)
        {
            Write(ds, Changes, Exposure);
        }

        public void updateExposureAndBlackList(DataSet ds)
        {
            Write(ds, Changes, Exposure, BlackList);
        }

        /// <summary>
        /// Saves the changed applications with status 95 (waiting for approval).
        /// </summary>
        public void SubmitForApproval(DataSet ds)
        {
            foreach (DataRow row in ds.Tables["APPLICATION"].Rows)
            {
                row["STATUS_CODE"] = "95";
            }
            Write(ds, DataViewRowState.ModifiedCurrent, Application);
        }

        /// <summary>
        /// Copies the applicants' addresses and images and the uploaded documents to the revision.
        /// </summary>
        public void CopyProposalData(string applicationNumber, string revisionNumber)
        {
            Execute("insert into applicant_address (application_number, identification_code, address_type_cde, address_txt) select @p1, identification_code, address_type_cde, address_txt from applicant_address where application_number = @p0;"
                + " insert into applicant_image (application_number, identification_code, applicant_type, image) select @p1, identification_code, applicant_type, image from applicant_image where application_number = @p0;"
                + " insert into document_uploading (application_number, file_name, document_file, special_document_ind) select @p1, file_name, document_file, special_document_ind from document_uploading where application_number = @p0",
                applicationNumber, revisionNumber);
        }

        public void CopyApplicantNCIICData(string applicationNumber, string newApplicationNumber)
        {
            Execute("insert into applicant_nciic (application_number, identification_code, id_card_no, name) select @p1, identification_code, id_card_no, name from applicant_nciic where application_number = @p0",
                applicationNumber, newApplicationNumber);
        }

        public void SetImage(string applicationNumber, byte[] image, decimal identificationCode, string applicantType)
        {
            Execute("insert into applicant_image (application_number, identification_code, applicant_type, image) values (@p0, @p2, @p3, @p1) on conflict (application_number, identification_code, applicant_type) do update set image = excluded.image",
                applicationNumber, image, identificationCode, applicantType);
        }

        /// <summary>
        /// The application's assets, contracts and rentals, and its dealer (0 when none).
        /// </summary>
        public void ReadApplicationCalculationParam(string applicationNumber, DataSet ds, ref decimal dealerId)
        {
            Read(applicationNumber, ds, Vehicle);
            dealerId = Convert.ToDecimal(Scalar("select business_partner_id from application where application_number = @p0", applicationNumber));
        }

        public void UpdateApplicationCalculationParam(DataSet ds, IDbConnection connection, IDbTransaction tx)
        {
            Write(ds, Changes, Vehicle);
        }

        /// <summary>
        /// Sets whether the vehicle has been taken (delivered) and the contract disbursed.
        /// </summary>
        public void UpdateVehicleForFAUpdate(string applicationNumber, string vdTaken, string contractDisbursed, IDbTransaction tx)
        {
            Execute("update vehicle_detail set vd_taken_ind = @p1 where application_number = @p0; update contract_detail set cont_disb_ind = @p2 where application_number = @p0",
                applicationNumber, vdTaken, contractDisbursed);
        }

        /// <summary>
        /// Sets the contracts' LPR (loan prime rate) to the configured one (LPR_RATE).
        /// </summary>
        public void UpdateContractDetailLPR(string applicationNumber)
        {
            Execute("update contract_detail set lpr_rte = (select parameter_value::numeric from config_parameters where parameter_nme = 'LPR_RATE') where application_number = @p0", applicationNumber);
        }

        /// <summary>
        /// Fills the tables from the rows of the application.
        /// </summary>
        private static void Read(string applicationNumber, DataSet ds, params string[][] groups)
        {
            foreach (string[] tables in groups)
            {
                foreach (string table in tables)
                {
                    Fill(ds, table, "select * from " + table + " where application_number = @p0", applicationNumber);
                }
            }
        }

        /// <summary>
        /// Writes the rows in the given states of those tables the DataSet has. A table first takes
        /// the columns of the database table that it lacks, as the save writes every column.
        /// </summary>
        private static void Write(DataSet ds, DataViewRowState states, params string[][] groups)
        {
            foreach (string[] tables in groups)
            {
                foreach (string table in tables)
                {
                    if (ds.Tables.Contains(table))
                    {
                        Fill(ds, table, "select * from " + table + " where false");
                        Save(ds, table, states);
                    }
                }
            }
        }

        #endregion

        #region Status

        /// <summary>
        /// Moves the application from the old status to the new one, stamping the user and the WRT
        /// status; nothing changes when it is not in the old status.
        /// </summary>
        public void ChangeStatus(string applicationNumber, string loginName, string statusCode, string oldStatusCode, string wrtUpdate)
        {
            Execute("update application set status_code = @p2, status_changed_by = @p1, wrt_sts = @p4 where application_number = @p0 and status_code = @p3",
                applicationNumber, loginName, statusCode, oldStatusCode, wrtUpdate);
        }

        public void ChangeStatusToInProcess(string applicationNumber, string loginName, string statusCode)
        {
            Execute("update application set status_code = @p2, status_changed_by = @p1 where application_number = @p0", applicationNumber, loginName, statusCode);
        }

        /// <summary>
        /// "T" unless the application's status is final ("F"); "" for no application.
        /// </summary>
        public string canCancel(string applicationNumber)
        {
            return Convert.ToString(Scalar("select case when s.status_code_type = 'FINAL_STATUS' then 'F' else 'T' end from application a left join status_codes s on s.application_status_code = a.status_code where a.application_number = @p0", applicationNumber));
        }

        /// <summary>
        /// Gives the application the application status of the request status.
        /// </summary>
        public void CancelRequest(string applicationNumber, string requestStatusCode)
        {
            Execute("update application set status_code = (select application_status_code from status_codes where request_status_code = @p1) where application_number = @p0", applicationNumber, requestStatusCode);
        }

        /// <summary>
        /// "T" when the application has been decided (an approval status) and may be revised, else
        /// "F"; "" for no application.
        /// </summary>
        public string ValidToRevise(string applicationNumber)
        {
            return Convert.ToString(Scalar("select case when s.status_code_type = 'APPROVED_STATUS' then 'T' else 'F' end from application a left join status_codes s on s.application_status_code = a.status_code where a.application_number = @p0", applicationNumber));
        }

        public string CAPPRescore_GetStatus(string applicationNumber)
        {
            return Convert.ToString(Scalar("select rescore_status from application where application_number = @p0", applicationNumber));
        }

        public string checkWRTStatus(string applicationNumber)
        {
            return Convert.ToString(Scalar("select wrt_sts from application where application_number = @p0", applicationNumber));
        }

        /// <summary>
        /// Approves (01) the submitted application at once when a point score of it auto-approves.
        /// </summary>
        public void DecisionUponSumbission(string applicationNumber)
        {
            Execute("update application a set status_code = '01', decision_dte = now() where application_number = @p0 and exists (select 1 from point_score p where p.application_number = a.application_number and p.auto_approve = 'Y')", applicationNumber);
        }

        public void UpdateAppSubmissionData(string applicationNumber, string statusCode, string submittedToUser, DateTime submittedToDate, string userName)
        {
            Execute("update application set status_code = @p1, submitted_to = @p2, submitted_dte = @p3, submitted_by = @p4 where application_number = @p0",
                applicationNumber, statusCode, submittedToUser, submittedToDate, userName);
        }

        /// <summary>
        /// Sets which exposure the application's recalculation is due for.
        /// </summary>
        public void UpdateAppExpRecalcInd(string applicationNumber, int expType)
        {
            Execute("update application set exp_recalc_ind = @p1 where application_number = @p0", applicationNumber, expType);
        }

        /// <summary>
        /// The time the application was last opened ("OpenTime": OPEN_DTE).
        /// </summary>
        public DataTable ReadApplicationOpenTime(string applicationNumber)
        {
            DataSet ds = new DataSet();
            Fill(ds, "OpenTime", "select open_dte from application where application_number = @p0", applicationNumber);
            return ds.Tables[0];
        }

        public void UpdateApplicationOpenTime(string applicationNumber)
        {
            Execute("update application set open_dte = now() where application_number = @p0", applicationNumber);
        }

        public string GetPrintAuthorization(string applicationNumber, string userName)
        {
            return new ProposalControlPanelPO().GetPrintAuthorization(applicationNumber, userName);
        }

        /// <summary>
        /// The application's latest workflow request, or "".
        /// </summary>
        public string GetRequestNumber(string applicationNumber)
        {
            return Convert.ToString(Scalar("select max(request_id) from workflow_request where application_number = @p0", applicationNumber));
        }

        #endregion

        #region Settlement

        /// <summary>
        /// The settlement requests of the asset (contract) identificationCode ("RequestHistory").
        /// </summary>
        public void GetRequestHistoryData(string applicationNumber, string identificationCode, DataSet ds)
        {
            Fill(ds, "RequestHistory", "select request_id, request_status, comments, inserted_dte from settlement_request where application_number = @p0 and identification_code = @p1::numeric order by request_id", applicationNumber, identificationCode);
        }

        public void GetVehicleSettlementData(string applicationNumber, string identificationCode, DataSet ds)
        {
            Fill(ds, "VehicleSettlement", "select * from vehicle_detail where application_number = @p0 and identification_code = @p1::numeric", applicationNumber, identificationCode);
        }

        public void GetDDBankSettlementData(string applicationNumber, string identificationCode, DataSet ds)
        {
            Fill(ds, "DDBankSettlement", "select * from bank_dd where application_number = @p0 and identification_code = @p1::numeric order by dd_cde", applicationNumber, identificationCode);
        }

        /// <summary>
        /// The application's uploaded documents ("DocUploading").
        /// </summary>
        public void GetDocUploadingData(string applicationNumber, string identificationCode, DataSet ds)
        {
            Fill(ds, "DocUploading", "select * from documentuploadingentity where application_number = @p0", applicationNumber);
        }

        /// <summary>
        /// Puts in a settlement request of the asset.
        /// </summary>
        public void SaveSettlementData(string applicationNumber, string identificationCode, string vinNbr, string engineNumber, string branchId, string bankAccountNbr, string comments)
        {
            Execute("insert into settlement_request (application_number, identification_code, vin_nbr, engine_nbr, dd_branch_id, dd_account_nbr, comments) values (@p0, @p1::numeric, @p2, @p3, @p4, @p5, @p6)",
                applicationNumber, identificationCode, vinNbr, engineNumber, branchId, bankAccountNbr, comments);
        }

        /// <summary>
        /// Changes the asset's settlement requests not yet submitted.
        /// </summary>
        public void UpdateSettlementData(string applicationNumber, string identificationCode, string vinNbr, string engineNumber, string bankBranchName, string ddBankAccountNbr, string isDocUploaded, string comments)
        {
            Execute("update settlement_request set vin_nbr = @p2, engine_nbr = @p3, dd_branch_nme = @p4, dd_account_nbr = @p5, doc_uploaded_ind = @p6, comments = @p7 where application_number = @p0 and identification_code = @p1::numeric and request_status is null",
                applicationNumber, identificationCode, vinNbr, engineNumber, bankBranchName, ddBankAccountNbr, isDocUploaded, comments);
        }

        /// <summary>
        /// Submits the application's settlement requests not yet submitted, with the status.
        /// </summary>
        public void SubmitSettlementData(string applicationNumber, string requestStatus)
        {
            Execute("update settlement_request set request_status = @p1 where application_number = @p0 and request_status is null", applicationNumber, requestStatus);
        }

        public string ReadSettlementComments(string applicationNumber, string requestId, string contractId)
        {
            return Comments("comments", applicationNumber, contractId, requestId);
        }

        public string ReadComments(string applicationNumber, string contractId, string requestId)
        {
            return Comments("other_comments", applicationNumber, contractId, requestId);
        }

        public string ReadCAPComments(string applicationNumber, string contractId, string requestId)
        {
            return Comments("cap_comments", applicationNumber, contractId, requestId);
        }

        private static string Comments(string column, string applicationNumber, string contractId, string requestId)
        {
            return Convert.ToString(Scalar("select " + column + " from settlement_request where application_number = @p0 and identification_code = @p1::numeric and request_id = @p2::int", applicationNumber, contractId, requestId));
        }

        #endregion

        #region Checks

        /// <summary>
        /// The VIN and engine number of each asset of the application.
        /// </summary>
        public DataTable EngineVinAvailable(string applicationNumber)
        {
            DataSet ds = new DataSet();
            Fill(ds, "VEHICLE_DETAIL", "select identification_code, vin_nbr, engine_nbr from vehicle_detail where application_number = @p0 order by identification_code", applicationNumber);
            return ds.Tables[0];
        }

        /// <summary>
        /// How many assets of other applications carry the licence.
        /// </summary>
        public int CheckLicenseID(string licenseId, string applicationNumber)
        {
            return Convert.ToInt32(Scalar("select count(*) from vehicle_detail where license_id = @p0 and application_number <> @p1", licenseId, applicationNumber));
        }

        /// <summary>
        /// The other applications holding an asset of the make with the VIN and with the engine
        /// number: { VIN holder, engine holder }, "" where there is none.
        /// </summary>
        public string[] ValidateVINEngineNo(string applicationNumber, string vinNumber, string engineNumber, string assetMake)
        {
            DataSet ds = new DataSet();
            Fill(ds, "Holder", "select (select min(application_number) from vehicle_detail where vin_nbr = @p1 and asset_make_cde = @p3 and application_number <> @p0),"
                + " (select min(application_number) from vehicle_detail where engine_nbr = @p2 and asset_make_cde = @p3 and application_number <> @p0)", applicationNumber, vinNumber, engineNumber, assetMake);
            return new string[] { Convert.ToString(ds.Tables[0].Rows[0][0]), Convert.ToString(ds.Tables[0].Rows[0][1]) };
        }

        #endregion

        #region Lookups

        /// <summary>
        /// The user's dealers and the one the application already has ("DealerLookUp").
        /// </summary>
        public void ReadDealers(DataSet ds, string userName, int existingDealerId)
        {
            Fill(ds, "DealerLookUp", "select business_partner_id, business_partner_nme from dealerlookup where workflow_login_nme = @p0 union select business_partner_id, business_partner_nme from business_partner where business_partner_id = @p1 order by 2",
                userName, existingDealerId);
        }

        /// <summary>
        /// The e-mail of the dealer's marketing person, or "".
        /// </summary>
        public string ReadMarketingPersonsRelation(int dealerId)
        {
            return Convert.ToString(Scalar("select marketing_email from business_partner where business_partner_id = @p0", dealerId));
        }

        /// <summary>
        /// The factory date (yyyy-mm-dd) of the stock vehicle, or "".
        /// </summary>
        public string GetFactoryDateFromVIN(string vinNbr)
        {
            return Convert.ToString(Scalar("select to_char(factory_dte, 'YYYY-MM-DD') from vin_lookup where vin_nbr = @p0", vinNbr));
        }

        /// <summary>
        /// The dealer's stock vehicles of the model.
        /// </summary>
        public DataTable ReadVINFromMIOCN(string miocnNbr, decimal dealerId)
        {
            DataSet ds = new DataSet();
            Fill(ds, "VIN", "select vin_nbr, engine_nbr, factory_dte from vin_lookup where miocn_id = @p0 and business_partner_id = @p1 order by vin_nbr", miocnNbr, dealerId);
            return ds.Tables[0];
        }

        /// <summary>
        /// The active models of the make, brand, type and sub-type, and the model miocnId even if
        /// inactive, each with its price plus the accessories (TOTAL_PRICE).
        /// </summary>
        public DataTable ReadActiveModels(string makeCde, string brandCde, string typeCde, string subTypeCde, decimal accessoryPrice, decimal miocnId)
        {
            DataSet ds = new DataSet();
            Fill(ds, "Models", "select miocn_id, asset_model_cde, asset_model_dsc, asset_price + @p4 as total_price from asset_lookup where asset_make_cde = @p0 and asset_brand_cde = @p1 and vehicle_type_cde = @p2 and vehicle_subtyp_cde = @p3 and (active_ind = 'T' or miocn_id = @p5::text) order by miocn_id",
                makeCde, brandCde, typeCde, subTypeCde, accessoryPrice, miocnId);
            return ds.Tables[0];
        }

        /// <summary>
        /// The lowest and highest amounts financed under the financial products of the
        /// comma-separated list.
        /// </summary>
        public DataTable ReadFP_FinanceAmts(string financialProducts)
        {
            DataSet ds = new DataSet();
            Fill(ds, "FinanceAmts", "select financial_product_id, min_finance_amt, max_finance_amt from financial_product where financial_product_id::text = any(string_to_array(@p0, ',')) order by 1", financialProducts);
            return ds.Tables[0];
        }

        /// <summary>
        /// The components the role may finance under the options' financial product
        /// ("ComponentsFinance").
        /// </summary>
        public void GetComponentsFinance(ProposalCPSearchOpts options, int roleId, DataSet ds)
        {
            Fill(ds, "ComponentsFinance", "select component_cde, component_dsc from finance_component where financial_product_id = @p0 and role_id = @p1 order by component_cde", options.ProductType, roleId);
        }

        /// <summary>
        /// The multi-asset setting (MULTI_ASSET).
        /// </summary>
        public string ReadMultiAssetConfiguration(IDbTransaction tx)
        {
            return Convert.ToString(Scalar("select parameter_value from config_parameters where parameter_nme = 'MULTI_ASSET'"));
        }

        public DateTime GetSysDateFromDB()
        {
            return (DateTime)Scalar("select localtimestamp");
        }

        #endregion

        #region Users and flags

        /// <summary>
        /// The approval (credit) user, or "".
        /// </summary>
        public string CheckApprovalUser(string applicationNumber, IDbTransaction tx = null)
        {
            return new WorkQueuePO().CheckApprovalUser(applicationNumber);
        }

        /// <summary>
        /// The checking user, or "".
        /// </summary>
        public string CheckUser(string applicationNumber, IDbTransaction tx = null)
        {
            return Convert.ToString(Scalar("select checking_user from application where application_number = @p0", applicationNumber));
        }

        public void updateApprovalUser(string applicationNumber, string userId)
        {
            Execute("update application set credit_user = @p1 where application_number = @p0", applicationNumber, userId);
        }

        public void updateCheckingUser(string applicationNumber, string userId)
        {
            Execute("update application set checking_user = @p1 where application_number = @p0", applicationNumber, userId);
        }

        public void UpdateCPStatus(string applicationNumber, string status)
        {
            Execute("update application set cp_status = @p1 where application_number = @p0", applicationNumber, status);
        }

        /// <summary>
        /// The application's contracts that have been activated.
        /// </summary>
        public DataTable ActivatedContracts(string applicationNumber)
        {
            DataSet ds = new DataSet();
            Fill(ds, "CONTRACT_DETAIL", "select * from contract_detail where application_number = @p0 and activation_dte is not null", applicationNumber);
            return ds.Tables[0];
        }

        #endregion
    }
}
