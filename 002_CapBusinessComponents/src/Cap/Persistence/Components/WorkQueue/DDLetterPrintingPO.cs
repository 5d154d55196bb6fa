/*
 * Reads and writes an application's direct-debit bank record, its letters, branches, applicants
 * and e-sign or seal sign-off requests. Each method is one independent statement with no shared
 * state. Reads either fill a new DataTable and return it, or fill a table the caller passes in.
 * Writes go through Execute, and single values come through Scalar with Convert, so a missing
 * value comes back as "" or 0 rather than null.
 */
using System;
using System.Data;

namespace Cap.Persistence.Components.WorkQueue
{
    /// <summary>
    /// The direct-debit bank of an application (BANK_DD), its letters and branches, and the e-sign
    /// and seal sign-off requests (SIGN_OFF_REQUEST) with their configuration.
    /// </summary>
    public class DDLetterPrintingPO : PersistenceObject
    {
        /// <summary>
        /// Replaces the application's DD bank record of the union-pay indicator and returns its new
        /// DD code.
        /// </summary>
        public string UpdateDDBank(string applicationNumber, int bankId, int branchId, string role, string name, string accountNumber, string accountName,
            int identificationCode, string userId, string unionPayInd, string agreementNo, string accountType, string idCardType, string mobileNumber,
            string unionPayChannel, decimal etDDAmount, decimal dailyDDAmount, string status, string signOff, string signOffInd, string bankName,
            string bankCode, string signBank, string holdingCde)
        {
            // Delete and insert run as one command text. "is not distinct from" also matches NULL,
            // so a null unionPayInd replaces only the record whose indicator is null. For example,
            // with records for "Y" and NULL, a call with null deletes only the NULL one.
            // "returning dd_cde" hands the new row's code to Scalar. The @p numbers bind by
            // argument position, so a new column needs its value at the matching place in both
            // lists.
            return Convert.ToString(Scalar("delete from bank_dd where application_number = @p0 and union_pay_ind is not distinct from @p9; " +
                "insert into bank_dd (application_number, bank_id, branch_id, role, name, account_number, account_name, identification_code, user_id, union_pay_ind, agreement_no, account_type, id_card_type, mobile_number, union_pay_channel, et_dd_amount, daily_dd_amount, status, sign_off, sign_off_ind, bank_name, bank_code, sign_bank, holding_cde) " +
                "values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20, @p21, @p22, @p23) returning dd_cde",
                applicationNumber, bankId, branchId, role, name, accountNumber, accountName, identificationCode, userId, unionPayInd, agreementNo, accountType,
                idCardType, mobileNumber, unionPayChannel, etDDAmount, dailyDDAmount, status, signOff, signOffInd, bankName, bankCode, signBank, holdingCde));
        }

        /// <summary>
        /// The applicants of the application with their types.
        /// </summary>
        public DataTable getApplicantInformation(string applicationNumber)
        {
            // The inner join leaves out any applicant without a matching applicant_type row for
            // the same application and identification code.
            return Fill(new DataTable(), "select d.*, t.applicant_type from applicant_detail d join applicant_type t on t.application_number = d.application_number and t.identification_code = d.identification_code where d.application_number = @p0 order by d.identification_code", applicationNumber);
        }

        public DataTable getSealPageConfig(string documentCode)
        {
            // Pages come back in page_no order.
            return Fill(new DataTable(), "select * from seal_page_config where document_cde = @p0 order by page_no", documentCode);
        }

        public DataTable getSealSignatureConfig(string electronicId)
        {
            return Fill(new DataTable(), "select * from seal_signature_config where electronic_id = @p0", electronicId);
        }

        public void insertSignOffRequest(string batchNo, string applicationNumber, string docDesc, string docId, string responseReceived, string fileHash, string type,
            decimal identificationCode, string isAppForm, string isPreLoan)
        {
            // The insert has no column list, so the ten values fill the table's columns in their
            // declared order, and the arguments must follow that order.
            Execute("insert into sign_off_request values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                batchNo, applicationNumber, docDesc, docId, responseReceived, fileHash, type, identificationCode, isAppForm, isPreLoan);
        }

        public DataTable selectSignOffRequest(string applicationNumber, string docId, decimal identificationCode)
        {
            // Application, document and identification code together pick the request, so one
            // document can have a request per applicant.
            return Fill(new DataTable(), "select * from sign_off_request where application_number = @p0 and doc_id = @p1 and identification_code = @p2", applicationNumber, docId, identificationCode);
        }

        /// <summary>
        /// The requests whose response has not come back ("F").
        /// </summary>
        public DataTable selectInitiatedSignOffRequest(string applicationNumber)
        {
            // Batch and document order keep the requests of one batch together.
            return Fill(new DataTable(), "select * from sign_off_request where application_number = @p0 and response_received = 'F' order by batch_no, doc_id", applicationNumber);
        }

        public DataTable selectAllSignOffRequests(string applicationNumber)
        {
            return Fill(new DataTable(), "select * from sign_off_request where application_number = @p0 order by batch_no, doc_id", applicationNumber);
        }

        /// <summary>
        /// The e-sign ("E") requests, as against seal sign-offs.
        /// </summary>
        public DataTable selectESignOffRequests(string applicationNumber)
        {
            return Fill(new DataTable(), "select * from sign_off_request where application_number = @p0 and type = 'E' order by batch_no, doc_id", applicationNumber);
        }

        public void deleteSignOffRequest(string batchNo)
        {
            // Removes every request of the batch, whatever application it belongs to.
            Execute("delete from sign_off_request where batch_no = @p0", batchNo);
        }

        /// <summary>
        /// The stationery templates of the application's asset make.
        /// </summary>
        public DataTable getEStationeries(string applicationNumber)
        {
            // Only the primary vehicle (identification code 1) sets the make. Every city's
            // template for that make is returned, and an application without that vehicle gets an
            // empty table.
            return Fill(new DataTable(), "select t.* from stationary_template t join vehicle_detail v on v.asset_make_cde = t.asset_make_cde where v.application_number = @p0 and v.identification_code = 1 order by t.template_id, t.city_cde", applicationNumber);
        }

        public void UpdateDDBranchName(string bankId, string branchId, string branchName)
        {
            // The ids arrive as text and are cast to int in SQL, so non-numeric text makes the
            // statement fail.
            Execute("update dd_bank_branch set branch_nme = @p2 where bank_id = @p0::int and branch_id = @p1::int", bankId, branchId, branchName);
        }

        public void ReadBankDataPO(DataSet ds, string applicationNumber)
        {
            Fill(ds, "BANK_DD", "select * from bank_dd where application_number = @p0 order by dd_cde", applicationNumber);
        }

        public void ReadDDLetterDocument(string applicationNumber, DataSet ds)
        {
            Fill(ds, "DD_LETTER_DOCUMENT", "select * from dd_letter_document where application_number = @p0 order by document_cde", applicationNumber);
        }

        /// <summary>
        /// The applicants' names that a DD account may be held under.
        /// </summary>
        public void ReadAccountNamePO(DataTable dt, string applicationNumber)
        {
            // In PostgreSQL, concat treats NULL as empty text and trim removes the spare space.
            // For example, first name "A" with no last name gives "A".
            Fill(dt, "select identification_code, trim(concat(first_name_eng, ' ', last_name_eng)) as account_name from applicant_detail where application_number = @p0 order by identification_code", applicationNumber);
        }

        public void ReadApplicant_detailPO(DataTable dt, string applicationNumber)
        {
            Fill(dt, "select * from applicant_detail where application_number = @p0 order by identification_code", applicationNumber);
        }

        /// <summary>
        /// The highest rental of the application's repayment schedule, or 0.
        /// </summary>
        public decimal ReadMaxRentalAmountPO(string applicationNumber)
        {
            // coalesce turns the NULL max of an empty schedule into 0, so Convert.ToDecimal always
            // receives a number.
            return Convert.ToDecimal(Scalar("select coalesce(max(rental_amt), 0) from pms_rental_detail where application_number = @p0", applicationNumber));
        }

        /// <summary>
        /// The configuration value BANK_ASSOCIATION_WITH_FC, or the given default.
        /// </summary>
        public string VerifyBankAssociationWithFCPO(string defaultValue)
        {
            // When no BANK_ASSOCIATION_WITH_FC row exists, the subquery yields NULL and coalesce
            // returns the caller's default instead.
            return Convert.ToString(Scalar("select coalesce((select parameter_value from config_parameters where parameter_nme = 'BANK_ASSOCIATION_WITH_FC'), @p0)", defaultValue));
        }
    }
}
