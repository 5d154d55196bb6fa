/*
 * Holds each applicant's role on an application and shares the decimal IDENTIFICATION_CODE column
 * with APPLICANT_DETAIL. APPLICANT_TYPE, MAIN_APPLICANT, GUARANTOR_TYPE and IS_INACTIVE_IND are
 * stored as strings. The row class is read-only, and rows become APPLICANT_TYPERow through
 * NewRowFromBuilder so callers can cast them.
 */
using System;
using System.Data;

namespace Cap.Infrastructure.Entities.TypedDataSets.Proposal
{
    /// <summary>
    /// The applicants of an application with their roles (APPLICANT_TYPE).
    /// </summary>
    [Serializable]
    public class APPLICANT_TYPEDataTable : DataTable
    {
        public APPLICANT_TYPEDataTable() : base("APPLICANT_TYPE")
        {
            Columns.Add("APPLICATION_NUMBER", typeof(string));
            Columns.Add("IDENTIFICATION_CODE", typeof(decimal));
            Columns.Add("APPLICANT_TYPE", typeof(string));
            Columns.Add("MAIN_APPLICANT", typeof(string));
            Columns.Add("GUARANTOR_TYPE", typeof(string));
            Columns.Add("IS_INACTIVE_IND", typeof(string));
        }

        protected override Type GetRowType() { return typeof(APPLICANT_TYPERow); }

        /// <summary>
        /// DataTable calls this whenever it makes a row, including rows loaded by a fill, so each
        /// row in Rows is an APPLICANT_TYPERow.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new APPLICANT_TYPERow(builder); }
    }

    public class APPLICANT_TYPERow : DataRow
    {
        internal APPLICANT_TYPERow(DataRowBuilder builder) : base(builder) { }

        /// <summary>
        /// IDENTIFICATION_CODE and GUARANTOR_TYPE have no Is…Null check, so a DBNull there makes
        /// the getter throw; the other three string columns have one.
        /// </summary>
        public decimal IDENTIFICATION_CODE
        {
            get { return (decimal)this["IDENTIFICATION_CODE"]; }
        }

        public string APPLICANT_TYPE
        {
            get { return (string)this["APPLICANT_TYPE"]; }
        }

        public string MAIN_APPLICANT
        {
            get { return (string)this["MAIN_APPLICANT"]; }
        }

        public string GUARANTOR_TYPE
        {
            get { return (string)this["GUARANTOR_TYPE"]; }
        }

        public string IS_INACTIVE_IND
        {
            get { return (string)this["IS_INACTIVE_IND"]; }
        }

        public bool IsAPPLICANT_TYPENull() { return IsNull("APPLICANT_TYPE"); }

        public bool IsMAIN_APPLICANTNull() { return IsNull("MAIN_APPLICANT"); }

        public bool IsIS_INACTIVE_INDNull() { return IsNull("IS_INACTIVE_IND"); }
    }
}
