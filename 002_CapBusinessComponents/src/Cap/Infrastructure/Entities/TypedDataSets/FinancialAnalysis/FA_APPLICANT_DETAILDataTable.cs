/*
 * Defines a typed applicant table whose rows expose each column through a cast getter. Ten text
 * columns also get an IsXNull check. The constructor adds the two key columns, then twelve string
 * columns in a loop. GetRowType and NewRowFromBuilder make every row a FA_APPLICANT_DETAILRow, so
 * a caller can cast any row of the table. Because each getter casts straight to string or decimal,
 * a caller should test the matching IsXNull method before reading a column that may be empty.
 */
using System;
using System.Data;

namespace Cap.Infrastructure.Entities.TypedDataSets.FinancialAnalysis
{
    /// <summary>
    /// The applicants of a financial analysis with the names, ID and contact numbers that the
    /// exposure search uses (FA_APPLICANT_DETAIL).
    /// </summary>
    [Serializable]
    public class FA_APPLICANT_DETAILDataTable : DataTable
    {
        public FA_APPLICANT_DETAILDataTable() : base("FA_APPLICANT_DETAIL")
        {
            Columns.Add("APPLICATION_NUMBER", typeof(string));
            Columns.Add("IDENTIFICATION_CODE", typeof(decimal));
            // Column order follows this array, so a reader that goes by index finds
            // APPLICANT_TYPE_IND at position 2 and IS_INACTIVE_IND at position 13.
            foreach (string column in new string[] { "APPLICANT_TYPE_IND", "APPLICANT_ROLE_IND", "FIRST_NAME", "MIDDLE_NAME", "LAST_NAME", "LOCAL_NAME", "ID_NUMBER", "ID_TYPE", "EMPLOYER_NAME", "RESIDENCE_TELEPHONE", "MOBILE_TELEPHONE", "IS_INACTIVE_IND" })
            {
                Columns.Add(column, typeof(string));
            }
        }

        protected override Type GetRowType() { return typeof(FA_APPLICANT_DETAILRow); }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FA_APPLICANT_DETAILRow(builder); }
    }

    public class FA_APPLICANT_DETAILRow : DataRow
    {
        internal FA_APPLICANT_DETAILRow(DataRowBuilder builder) : base(builder) { }

        public string APPLICATION_NUMBER
        {
            get { return (string)this["APPLICATION_NUMBER"]; }
        }

        /// <summary>
        /// This property is decimal to match the column type. A DBNull value throws
        /// InvalidCastException, and the row class has no IsNull check for this column.
        /// </summary>
        public decimal IDENTIFICATION_CODE
        {
            get { return (decimal)this["IDENTIFICATION_CODE"]; }
        }

        public string APPLICANT_TYPE_IND
        {
            get { return (string)this["APPLICANT_TYPE_IND"]; }
        }

        public string APPLICANT_ROLE_IND
        {
            get { return (string)this["APPLICANT_ROLE_IND"]; }
        }

        public string FIRST_NAME
        {
            get { return (string)this["FIRST_NAME"]; }
        }

        public string MIDDLE_NAME
        {
            get { return (string)this["MIDDLE_NAME"]; }
        }

        public string LAST_NAME
        {
            get { return (string)this["LAST_NAME"]; }
        }

        public string LOCAL_NAME
        {
            get { return (string)this["LOCAL_NAME"]; }
        }

        public string ID_NUMBER
        {
            get { return (string)this["ID_NUMBER"]; }
        }

        public string ID_TYPE
        {
            get { return (string)this["ID_TYPE"]; }
        }

        public string EMPLOYER_NAME
        {
            get { return (string)this["EMPLOYER_NAME"]; }
        }

        public string RESIDENCE_TELEPHONE
        {
            get { return (string)this["RESIDENCE_TELEPHONE"]; }
        }

        public string MOBILE_TELEPHONE
        {
            get { return (string)this["MOBILE_TELEPHONE"]; }
        }

        public string IS_INACTIVE_IND
        {
            get { return (string)this["IS_INACTIVE_IND"]; }
        }

        /// <summary>
        /// Each check looks the column up by name on every call. For example, when FIRST_NAME holds
        /// DBNull this returns true, and the caller can treat the name part as empty instead of
        /// reaching the failing cast in FIRST_NAME.
        /// </summary>
        public bool IsFIRST_NAMENull() { return IsNull("FIRST_NAME"); }

        public bool IsMIDDLE_NAMENull() { return IsNull("MIDDLE_NAME"); }

        public bool IsLAST_NAMENull() { return IsNull("LAST_NAME"); }

        public bool IsLOCAL_NAMENull() { return IsNull("LOCAL_NAME"); }

        public bool IsID_NUMBERNull() { return IsNull("ID_NUMBER"); }

        public bool IsID_TYPENull() { return IsNull("ID_TYPE"); }

        public bool IsEMPLOYER_NAMENull() { return IsNull("EMPLOYER_NAME"); }

        public bool IsRESIDENCE_TELEPHONENull() { return IsNull("RESIDENCE_TELEPHONE"); }

        public bool IsMOBILE_TELEPHONENull() { return IsNull("MOBILE_TELEPHONE"); }

        /// <summary>
        /// The table sets no default for IS_INACTIVE_IND, so a row added without it holds DBNull
        /// and this returns true.
        /// </summary>
        public bool IsIS_INACTIVE_INDNull() { return IsNull("IS_INACTIVE_IND"); }
    }
}
