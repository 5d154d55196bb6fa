/*
 * Recalculates the rentals of an application's contracts when a variable-rate contract's stored
 * PBOC rate differs from the current rate for its term. ExecuteCalculation loads the vehicle
 * entity, then for each such contract it may reapply the proposal configuration, clears the
 * contract's rental detail rows, recalculates the rental through ProposalRule, runs
 * StructuredRentalHandling, and saves the entity. StructuredRentalHandling reads the NFA, rate and
 * terms that the earlier calculation left in the shared FPParameters, prices the rental chart
 * through CalculationRule, and writes the results back into the contract row. ShowMessage turns
 * the calculators' negative return codes into the message codes this class returns.
 */
using System;
using System.Data;
using Cap.Infrastructure.Caching;
using Cap.Business.Components.ExternalInterfaces;
using Cap.Infrastructure.Entities;
using Cap.Infrastructure.Entities.TypedDataSets.Proposal;
using Cap.Persistence.Components.ConfigParameters;
using Cap.Business.Components.StructuredRental;
using Cap.Infrastructure.Entities.Enum;
using SolvaBex.Core.Log;
using Cap.Business.Components.ExternalInterfaces.Calculators;

namespace Cap.Business.Components.Proposal
{
    public class ApplicationCalculation
    {
        /// <summary>
        /// Replaced on every ExecuteCalculation call, so the same instance both reads the
        /// application and saves its changes.
        /// </summary>
        private ProposalBO proposalBO;

        public ApplicationCalculation()
        {
        }

        #region ExecuteCalculationManually
        /// <summary>
        /// A configType of -1 skips SetProposalConfiguration and treats the run as an interest rate
        /// change only. Returns an empty string when no variable contract's rate changed,
        /// "InteresetRateChange" when at least one did, or an underscore-prefixed code from
        /// ShowMessage on the first failure that returns early.
        /// </summary>
        public string ExecuteCalculation(string ApplicationNo, Int32 configType)
        {
            string strMessageCode = string.Empty;
            // Filled through ref by ReadApplicationCalculationParam. If it stays 0,
            // CalculateRental is skipped for every contract.
            decimal BusinessPartnerId = 0;
            decimal PBOCRate = 0;
            int returnValue = 0;

            this.proposalBO = new ProposalBO();

            //Getting ApplicationInfo from database
            Cap.Infrastructure.Entities.Proposal.VehicleEntity vehicleEntity = this.proposalBO.ReadApplicationCalculationParam(ApplicationNo, ref BusinessPartnerId);

            // Keeps only the contract detail rows that belong to this application.
            Cap.Infrastructure.Entities.TypedDataSets.Proposal.CONTRACT_DETAILRow[] drContractDetails = (Cap.Infrastructure.Entities.TypedDataSets.Proposal.CONTRACT_DETAILRow[])vehicleEntity.ContractDetail.Select("APPLICATION_NUMBER ='" + ApplicationNo + "'");

            // Creating ProposalRule for calling its methods
            Cap.Business.Components.ExternalInterfaces.Calculators.ProposalRule objProposalRule = new Cap.Business.Components.ExternalInterfaces.Calculators.ProposalRule();
            // Both structs are created once and passed by ref through the whole loop. Each
            // contract's CalculateRental and StructuredRentalHandling therefore see whatever the
            // previous calculator call left in them.
            Cap.Business.Components.ExternalInterfaces.Calculators.RentalDetail RentalDetailStruct = new Cap.Business.Components.ExternalInterfaces.Calculators.RentalDetail();
            Cap.Business.Components.ExternalInterfaces.Calculators.FPParameters FPParamStruct = new Cap.Business.Components.ExternalInterfaces.Calculators.FPParameters();

            Cap.Persistence.Components.ConfigParameters.ConfigParametersPO objConfigParametersPO = new Cap.Persistence.Components.ConfigParameters.ConfigParametersPO();
            foreach (Cap.Infrastructure.Entities.TypedDataSets.Proposal.CONTRACT_DETAILRow drContract in drContractDetails)
            {
                // Only variable-rate contracts are checked. Fixed-rate contracts are never
                // recalculated or saved here.
                if (drContract.FIX_VARIABLE_TYP == "V")
                {
                    // The current PBOC rate is looked up by the contract's term count, converted
                    // to an integer.
                    objConfigParametersPO.GetPBOCRate(Convert.ToInt32(drContract.TERMS), ref PBOCRate, null);

                    // If the stored rate equals the current one, the contract is left as it is.
                    if (drContract.PBOC_RTE != PBOCRate)
                    {
                        strMessageCode = "InteresetRateChange";

                        // These two values identify the contract to ProposalRule: the application
                        // number and the contract's identification code.
                        string[] param = new string[2];
                        param[0] = ApplicationNo;
                        param[1] = drContract.IDENTIFICATION_CODE.ToString();

                        if (configType != -1)
                        {
                            returnValue = objProposalRule.SetProposalConfiguration(ref vehicleEntity, param, configType);
                            // Codes -5 and -8 both map to InvalidTerms. Any other result,
                            // including 0, continues. A non-positive result then skips
                            // CalculateRental at the check below, but still reaches the structured
                            // handling.
                            if (returnValue == -5) { return ShowMessage(ProposalMessage.InvalidTerms); }
                            if (returnValue == -6) { return ShowMessage(ProposalMessage.InvalidFinancedAmt); }
                            if (returnValue == -7) { return ShowMessage(ProposalMessage.InvalidFinancedAmtPct); }
                            if (returnValue == -8) { return ShowMessage(ProposalMessage.InvalidTerms); }
                            if (returnValue == -19) { return ShowMessage(ProposalMessage.CompoundInterestChartNotFound); }

                            // Before calculation Delete all the previous Rental detail Row for that terms if its exists
                        }
                        else { returnValue = 1; }  // Change In Interest Rate Only

                        // Old rental rows are removed before recalculating. This happens even when
                        // the rental calculation is skipped afterwards, which leaves the contract
                        // without rental details.
                        DeleteRentalDetail(vehicleEntity.PMSRentalDetail, drContract.IDENTIFICATION_CODE);
                        // Get LegalStatusCode
                        string strLegalStat = "";
                        // Example: with configType -1, returnValue is 1, so a non-zero dealer is
                        // enough for the rental to be recalculated.
                        if (returnValue > 0 && !(BusinessPartnerId == 0))
                        {
                            // Only the first matching dealer row is read. Its legal status code is
                            // passed to CalculateRental and StructuredRentalHandling.
                            DataView dvDealerInfo = CacheManager.lookups.GetDealerLookUpDataView("BUSINESS_PARTNER_ID = " + BusinessPartnerId + "", "", DataViewRowState.OriginalRows);
                            strLegalStat = dvDealerInfo[0]["LEGAL_STATUS_CDE"].ToString();

                            // To Calculate Rental

                            decimal PlanPaymentAmount = BusinessPartnerId;
                            string filterExpression = string.Empty;

                            if (!(drContract.IsPRODUCT_TYPENull()))
                            {
                                filterExpression = "FP_GROUP_ID = '" + drContract.PRODUCT_GROUP.ToString() + "'";
                                filterExpression = filterExpression + " And FINANCIAL_PRODUCT_ID = '" + drContract.PRODUCT_TYPE + "'";
                                DataView dvfpTypesLookups = CacheManager.lookups.GetProductTypeAllLookUpDataView(filterExpression, "", DataViewRowState.OriginalRows);
                                // If no product row matches, or the indicator is not "F", the
                                // interest rate check below is skipped.
                                if (dvfpTypesLookups.Count > 0 && dvfpTypesLookups[0]["ZERO_INTERESTRTE_IND"].ToString() == "F")
                                {
                                    // if  ZERO_INTERESTRTE_IND i.e "Intereset Rate is required" and IntRate is <=0 then
                                    //InterestRate Not Found
                                    if (!(drContract.INTEREST_RATE > 0))
                                    {
                                        if (!(drContract.IsFIX_VARIABLE_TYPNull()))
                                        {
                                            if (drContract.FIX_VARIABLE_TYP != "V")
                                            {
                                                return ShowMessage(ProposalMessage.NonZeroInterestRate);
                                            }
                                        }
                                    }
                                }
                            }

                            // Fills FPParamStruct and RentalDetailStruct for this contract, using
                            // the current time as the calculation date.
                            returnValue = objProposalRule.CalculateRental(ref vehicleEntity, param, strLegalStat, PlanPaymentAmount, DateTime.Now, ref FPParamStruct, ref RentalDetailStruct, "-1");
                            // Rental rows from a failed calculation are removed. Only -2 stops the
                            // run; other negative codes fall through to the structured handling.
                            if (returnValue < 0)
                            {
                                DeleteRentalDetail(vehicleEntity.PMSRentalDetail, drContract.IDENTIFICATION_CODE);
                                if (returnValue == -2) { return ShowMessage(ProposalMessage.InvalidInterestRate); }
                            }
                        }
                        // Called whether or not CalculateRental ran. For non-structured contracts
                        // it returns 0 and changes nothing.
                        returnValue = StructuredRentalHandling(ApplicationNo, BusinessPartnerId, param, strLegalStat, ref vehicleEntity, drContract, ref objProposalRule, ref FPParamStruct, ref RentalDetailStruct);
                        if (returnValue < 0)
                        {
                            DeleteRentalDetail(vehicleEntity.PMSRentalDetail, drContract.IDENTIFICATION_CODE);
                            if (returnValue == -2) { return ShowMessage(ProposalMessage.InvalidInterestRate); }
                            // -100 does not return. It replaces the message code, the contract is
                            // still saved, and the loop moves on.
                            if (returnValue == -100) { strMessageCode = ShowMessage(ProposalMessage.VIRChangeNotHandledForOpenStructure); }

                        }
                        // Saved once per changed contract inside the loop. Contracts handled
                        // before an early return stay saved.
                        proposalBO.UpdateApplicationCalculationParam(vehicleEntity);
                        // to update the rental && RentalDetail in Database
                    }
                }
            }

            return (strMessageCode);
        }

        /// <summary>
        /// Returns 0 for a non-structured contract, -100 when no chart is set, a calculator's
        /// negative code on failure, and 1 after the rental details are regenerated. It relies on
        /// FPParamStruct already holding this contract's NFA, rate, frequency, RV amount, terms and
        /// rental mode.
        /// </summary>
        public int StructuredRentalHandling(string ApplicationNo, decimal dealerId, string[] param, string LegalStatCode, ref Cap.Infrastructure.Entities.Proposal.VehicleEntity vehicleEntity
          , Cap.Infrastructure.Entities.TypedDataSets.Proposal.CONTRACT_DETAILRow drContract
          , ref Cap.Business.Components.ExternalInterfaces.Calculators.ProposalRule objProposalRule
          , ref Cap.Business.Components.ExternalInterfaces.Calculators.FPParameters FPParamStruct
          , ref Cap.Business.Components.ExternalInterfaces.Calculators.RentalDetail RentalDetailStruct
            )
        {
            // Null or "F" means not structured. Any other value is treated as structured.
            if (drContract.IsSTRUCTURED_INDNull()) { return 0; }
            if (drContract.STRUCTURED_IND == "F") { return 0; }
            // Rows are deleted before the chart check, so a -100 result leaves the contract with
            // no rental detail rows.
            DeleteRentalDetail(vehicleEntity.PMSRentalDetail, drContract.IDENTIFICATION_CODE);
            if (drContract.IsCHART_IDNull()) { return -100; }
            if (drContract.CHART_ID == 0) { return -100; }
            int rv;
            Cap.Business.Components.ExternalInterfaces.Calculators.CalculationRule objCalculationRule = new Cap.Business.Components.ExternalInterfaces.Calculators.CalculationRule();
            Cap.Business.Components.StructuredRental.StructuredRentalBO objStructuredBO = new Cap.Business.Components.StructuredRental.StructuredRentalBO();
            DataSet ds_chartDetails = objStructuredBO.GetRentalChartDetails(drContract.CHART_ID);
            // One element per chart row in each array, so an empty chart gives zero-length arrays.
            s_struc_inst_erate_zrentals[] struc_nfa_pct_zrental = new s_struc_inst_erate_zrentals[ds_chartDetails.Tables[0].Rows.Count];
            s_struc_inst_erate[] struc_inst_erate = new s_struc_inst_erate[ds_chartDetails.Tables[0].Rows.Count];
            for (int i = 0; i <= struc_nfa_pct_zrental.Length - 1; i++)
            {
                // Every chart column that is DBNull becomes 0. Example: a row with startTerm 1,
                // endTerm 12, pct 20 and null zStartTerm gives sterm 1, eterm 12, nfa_pct 20,
                // zsterm 0.
                if (ds_chartDetails.Tables[0].Rows[i]["startTerm"] == DBNull.Value)
                {
                    struc_nfa_pct_zrental[i].sterm = 0;
                }
                else
                {
                    struc_nfa_pct_zrental[i].sterm = Convert.ToInt32(ds_chartDetails.Tables[0].Rows[i]["startTerm"]);
                }

                if (ds_chartDetails.Tables[0].Rows[i]["endTerm"] == DBNull.Value)
                {
                    struc_nfa_pct_zrental[i].eterm = 0;
                }
                else
                {
                    struc_nfa_pct_zrental[i].eterm = Convert.ToInt32(ds_chartDetails.Tables[0].Rows[i]["endTerm"]);
                }

                if (ds_chartDetails.Tables[0].Rows[i]["pct"] == DBNull.Value)
                {
                    struc_nfa_pct_zrental[i].nfa_pct = 0;
                }
                else
                {
                    struc_nfa_pct_zrental[i].nfa_pct = Convert.ToDecimal(ds_chartDetails.Tables[0].Rows[i]["pct"]);
                }

                if (ds_chartDetails.Tables[0].Rows[i]["zStartTerm"] == DBNull.Value)
                {
                    struc_nfa_pct_zrental[i].zsterm = 0;
                }
                else
                {
                    struc_nfa_pct_zrental[i].zsterm = Convert.ToInt32(ds_chartDetails.Tables[0].Rows[i]["zStartTerm"]);
                }

                if (ds_chartDetails.Tables[0].Rows[i]["zEndTerm"] == DBNull.Value)
                {
                    struc_nfa_pct_zrental[i].zeterm = 0;
                }
                else
                {
                    struc_nfa_pct_zrental[i].zeterm = Convert.ToInt32(ds_chartDetails.Tables[0].Rows[i]["zEndTerm"]);
                }


            }


            // Fills struc_inst_erate with a start term, end term and amount for each chart row.
            // These are read by index below.
            rv = objCalculationRule.uf_structured_zero_rental_calc(ref struc_nfa_pct_zrental, FPParamStruct.decNFA, FPParamStruct.decInterestRate, FPParamStruct.strPaymentFrequency, FPParamStruct.decRVAmount, FPParamStruct.intTerms, FPParamStruct.strRentalMode, "ARR", ref struc_inst_erate, "B");


            if (rv < 0)
            {
                return rv;
            }


            // Copies each calculated band and sets fCalculate to false. The band's NFA percentage
            // comes from the chart row with the same index.
            s_struc_inst_erate[] struc_inst = new s_struc_inst_erate[ds_chartDetails.Tables[0].Rows.Count];
            for (int i = 0; i <= ds_chartDetails.Tables[0].Rows.Count - 1; i++)
            {
                struc_inst[i].sterm = struc_inst_erate[i].sterm;
                struc_inst[i].eterm = struc_inst_erate[i].eterm;
                struc_inst[i].amount = struc_inst_erate[i].amount;
                struc_inst[i].fCalculate = false;
                struc_inst[i].nfaPCT = struc_nfa_pct_zrental[i].nfa_pct;
            }
            // Updates FPParamStruct and RentalDetailStruct. The rate, conversion, commission, term
            // charge and subsidy values below are read from FPParamStruct after this call.
            rv = objCalculationRule.CalculateStructuredInterestRate(ref FPParamStruct, ref RentalDetailStruct, ref struc_inst);

            if (rv < 0)
            {
                return rv;
            }
            // The contract row takes the recalculated figures, and ExecuteCalculation then saves
            // them with the entity.
            drContract.INTEREST_RATE = FPParamStruct.decInterestRate;
            drContract.CONVERTED_RTE = FPParamStruct.decConversionRate;

            drContract.COMMISSION_AMT = FPParamStruct.strCommDetail.decCommission;
            drContract.COMMISSION_PCT = FPParamStruct.strCommDetail.decCommissionPct;
            drContract.EXTRA_COMM_AMT = FPParamStruct.strCommDetail.decExtraCommission;
            drContract.COMMISSION_TYP = FPParamStruct.strCommDetail.strCommissionType;
            drContract.USED_CARCOMM_AMT = FPParamStruct.strCommDetail.decUsedCarComm;
            drContract.TOTAL_TERM_CHARGES = FPParamStruct.decTermCharges;
            drContract.CALC_SUBSIDY_AMT = FPParamStruct.decSubsidyAmount;
            drContract.CALC_SUBSIDY_RTE = FPParamStruct.decSubsidyRate;

            string[] rentalParam = new string[2];
            rentalParam[0] = ApplicationNo;
            rentalParam[1] = drContract.IDENTIFICATION_CODE.ToString();
            // Regenerates this contract's rental detail rows from the two structs, after the
            // deletion above.
            objProposalRule.setRentalDetail(ref vehicleEntity, rentalParam, ref FPParamStruct, ref RentalDetailStruct);


            return 1;
        }


        /// <summary>
        /// Does nothing for a null table. Select compares the identification code as quoted text
        /// and returns only current rows, so rows already deleted are not matched again.
        /// </summary>
        public void DeleteRentalDetail(Cap.Infrastructure.Entities.TypedDataSets.Proposal.PMS_RENTAL_DETAILDataTable dtRentalDetail, decimal idCode)
        {

            if (dtRentalDetail != null)
            {
                foreach (DataRow dr in dtRentalDetail.Select("IDENTIFICATION_CODE = '" + idCode.ToString() + "'"))
                {
                    // DataRow.Delete marks a stored row for deletion on save and removes a newly
                    // added row at once.
                    dr.Delete();
                }

            }
        }

        /// <summary>
        /// Clears rental rows only when STRUCTURED_IND is exactly "T". StructuredRentalHandling
        /// treats any non-null value other than "F" as structured.
        /// </summary>
        private void RemoveRentalsIfStructured(ref Cap.Infrastructure.Entities.Proposal.VehicleEntity vehicleEntity, Cap.Infrastructure.Entities.TypedDataSets.Proposal.CONTRACT_DETAILRow drContract)
        {
            if (!drContract.IsSTRUCTURED_INDNull())
            {
                if (drContract.STRUCTURED_IND == "T")
                {
                    DeleteRentalDetail(vehicleEntity.PMSRentalDetail, drContract.IDENTIFICATION_CODE);
                }
            }

        }




        /// <summary>
        /// Any enum value not listed returns an empty string. The caller cannot tell that apart
        /// from "no message".
        /// </summary>
        public string ShowMessage(ProposalMessage pMessageEnum)
        {
            string strMessageCode = string.Empty;
            if (pMessageEnum == ProposalMessage.InvalidTerms)
            {
                strMessageCode = "_InvalidTerms";
            }
            else if (pMessageEnum == ProposalMessage.InvalidFinancedAmt)
            {
                strMessageCode = "_InvalidFinancedAmt";
            }
            else if (pMessageEnum == ProposalMessage.InvalidFinancedAmtPct)
            {
                strMessageCode = "_InvalidFinancedAmtPct";
            }
            else if (pMessageEnum == ProposalMessage.NonZeroInterestRate)
            {
                strMessageCode = "_NonZeroInterestRate";
            }
            else if (pMessageEnum == ProposalMessage.InvalidInterestRate)
            {
                // InvalidInterestRate, which callers use for return code -2, is reported as
                // "_InvalidNFA".
                strMessageCode = "_InvalidNFA";
            }
            else if (pMessageEnum == ProposalMessage.VIRChangeNotHandledForOpenStructure)
            {
                strMessageCode = "_VIRChangeNotHandledForOpenStructure";
            }
            else if (pMessageEnum == ProposalMessage.CompoundInterestChartNotFound)
            {
                strMessageCode = "_CompoundInterestChartNotFound";
            }

            return strMessageCode;
        }


        #endregion




    }
}
