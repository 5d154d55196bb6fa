/*
 * Holds the company applicants of an application, keyed by application number and decimal
 * IDENTIFICATION_CODE. The registration number, Thai and English names and two blacklist
 * indicators are stored as strings. It follows the same pattern as APPLICANT_DETAIL: the identity
 * fields are read-only with Is…Null checks, and the blacklist indicators are read-write so a
 * result can be stored on the row.
 */
using System;
using System.Data;

namespace Cap.Infrastructure.Entities.TypedDataSets.Proposal
{
    /// <summary>
    /// The company applicants of an application (COMPANY_DETAIL).
    /// </summary>
    [Serializable]
    public class COMPANY_DETAILDataTable : DataTable
    {
        public COMPANY_DETAILDataTable() : base("COMPANY_DETAIL")
        {
            Columns.Add("APPLICATION_NUMBER", typeof(string));
            Columns.Add("IDENTIFICATION_CODE", typeof(decimal));
            // These columns are added in array order after the two key columns.
            foreach (string column in new string[] { "REGESTRATION_NO", "COMPANY_NAME_THAI", "COMPANY_NAME_ENG", "BLACKLIST_IND", "BLACKLIST_NORECORD_IND" })
            {
                Columns.Add(column, typeof(string));
            }
        }

        protected override Type GetRowType() { return typeof(COMPANY_DETAILRow); }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new COMPANY_DETAILRow(builder); }
    }

    public class COMPANY_DETAILRow : DataRow
    {
        internal COMPANY_DETAILRow(DataRowBuilder builder) : base(builder) { }

        /// <summary>
        /// Throws on DBNull, like the two name getters below, so test IsREGESTRATION_NONull first.
        /// </summary>
        public string REGESTRATION_NO
        {
            get { return (string)this["REGESTRATION_NO"]; }
        }

        public string COMPANY_NAME_THAI
        {
            get { return (string)this["COMPANY_NAME_THAI"]; }
        }

        public string COMPANY_NAME_ENG
        {
            get { return (string)this["COMPANY_NAME_ENG"]; }
        }

        /// <summary>
        /// Read-write with no Is…Null check, so reading it before a value is stored throws.
        /// </summary>
        public string BLACKLIST_IND
        {
            get { return (string)this["BLACKLIST_IND"]; }
            set { this["BLACKLIST_IND"] = value; }
        }

        public string BLACKLIST_NORECORD_IND
        {
            get { return (string)this["BLACKLIST_NORECORD_IND"]; }
            set { this["BLACKLIST_NORECORD_IND"] = value; }
        }

        public bool IsREGESTRATION_NONull() { return IsNull("REGESTRATION_NO"); }

        public bool IsCOMPANY_NAME_THAINull() { return IsNull("COMPANY_NAME_THAI"); }

        public bool IsCOMPANY_NAME_ENGNull() { return IsNull("COMPANY_NAME_ENG"); }
    }
}
