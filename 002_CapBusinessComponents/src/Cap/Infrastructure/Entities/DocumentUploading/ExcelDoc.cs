/*
 * Builds an empty DataSet of six section tables for a parsed spreadsheet, each made by AddSection,
 * so every table starts with the same two key columns before its own. No primary key or relation
 * is set, so a repeated REF_NUMBER and SEQ_NO pair is not rejected.
 */
using System;
using System.Data;

namespace Cap.Infrastructure.Entities.DocumentUploading
{
    /// <summary>
    /// A parsed credit-report spreadsheet, one table a section, each row keyed by REF_NUMBER (the
    /// report) and SEQ_NO.
    /// </summary>
    [Serializable]
    public class ExcelDoc : BusinessEntity
    {
        public ExcelDoc()
        {
            AddSection("BHF_CENTER_LOAN", new DataColumn("LOAN_TYPE"), new DataColumn("LOAN_AMOUNT", typeof(decimal)), new DataColumn("BALANCE_AMOUNT", typeof(decimal)));
            AddSection("BHF_COMPANY_ACC", new DataColumn("COMPANY_NME"), new DataColumn("ACCOUNT_NUMBER"), new DataColumn("BALANCE_AMOUNT", typeof(decimal)));
            AddSection("BHF_CUSTOMER_INFO", new DataColumn("CUSTOMER_NME"), new DataColumn("ID_NUMBER"));
            AddSection("BHF_LOAN_RECORD", new DataColumn("LENDER_NME"), new DataColumn("LOAN_AMOUNT", typeof(decimal)), new DataColumn("OVERDUE_AMOUNT", typeof(decimal)));
            AddSection("BHF_RECORD_INQUIRY", new DataColumn("INQUIRY_DTE", typeof(DateTime)), new DataColumn("INQUIRER_NME"), new DataColumn("INQUIRY_REASON"));
            AddSection("BHF_TRANSACTION_INFO", new DataColumn("TRANSACTION_DTE", typeof(DateTime)), new DataColumn("TRANSACTION_TYPE"), new DataColumn("TRANSACTION_AMOUNT", typeof(decimal)));
        }

        /// <summary>
        /// Adding a section under a name already in ds makes DataTableCollection.Add throw
        /// DuplicateNameException.
        /// </summary>
        private void AddSection(string name, params DataColumn[] columns)
        {
            DataTable table = ds.Tables.Add(name);
            table.Columns.Add("REF_NUMBER");
            table.Columns.Add("SEQ_NO", typeof(int));
            // AddRange keeps the given order, so BHF_CENTER_LOAN reads REF_NUMBER, SEQ_NO,
            // LOAN_TYPE, LOAN_AMOUNT and then BALANCE_AMOUNT.
            table.Columns.AddRange(columns);
        }
    }
}
