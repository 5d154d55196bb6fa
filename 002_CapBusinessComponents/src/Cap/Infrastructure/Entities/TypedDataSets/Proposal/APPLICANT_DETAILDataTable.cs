/*
 * Holds the individual applicants of an application, keyed by application number and a decimal
 * IDENTIFICATION_CODE. Names, ID card data, blacklist flags, employer and phone numbers are all
 * stored as strings. The row class exposes the identity fields read-only, each with an Is…Null
 * check, and the two blacklist indicators read-write, so a result can be recorded on the same row
 * the applicant is read from.
 */
using System;
using System.Data;

namespace Cap.Infrastructure.Entities.TypedDataSets.Proposal
{
    /// <summary>
    /// The individual applicants of an application (APPLICANT_DETAIL).
    /// </summary>
    [Serializable]
    public class APPLICANT_DETAILDataTable : DataTable
    {
        public APPLICANT_DETAILDataTable() : base("APPLICANT_DETAIL")
        {
            Columns.Add("APPLICATION_NUMBER", typeof(string));
            Columns.Add("IDENTIFICATION_CODE", typeof(decimal));
            // Columns are added in array order, so their ordinals follow this list after the two
            // key columns.
            foreach (string column in new string[] { "FIRST_NAME_ENG", "LAST_NAME_ENG", "MIDDLE_NAME_ENG", "ID_CARD_NBR", "ID_CARD_TYP", "FIRST_NAME_THAI",
                "BLACKLIST_IND", "BLACKLIST_NORECORD_IND", "EMPLOYER_NAME", "RESIDENCE_TELEPHONE", "MOBILE_TELEPHONE" })
            {
                Columns.Add(column, typeof(string));
            }
        }

        protected override Type GetRowType() { return typeof(APPLICANT_DETAILRow); }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new APPLICANT_DETAILRow(builder); }
    }

    public class APPLICANT_DETAILRow : DataRow
    {
        internal APPLICANT_DETAILRow(DataRowBuilder builder) : base(builder) { }

        /// <summary>
        /// The cast throws on DBNull, so call IsID_CARD_NBRNull first; the same holds for the other
        /// read-only fields below.
        /// </summary>
        public string ID_CARD_NBR
        {
            get { return (string)this["ID_CARD_NBR"]; }
        }

        public string ID_CARD_TYP
        {
            get { return (string)this["ID_CARD_TYP"]; }
        }

        public string FIRST_NAME_THAI
        {
            get { return (string)this["FIRST_NAME_THAI"]; }
        }

        public string FIRST_NAME_ENG
        {
            get { return (string)this["FIRST_NAME_ENG"]; }
        }

        public string LAST_NAME_ENG
        {
            get { return (string)this["LAST_NAME_ENG"]; }
        }

        /// <summary>
        /// The two blacklist indicators have no Is…Null check, so reading one before a value is
        /// stored throws.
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

        public bool IsID_CARD_NBRNull() { return IsNull("ID_CARD_NBR"); }

        public bool IsID_CARD_TYPNull() { return IsNull("ID_CARD_TYP"); }

        public bool IsFIRST_NAME_THAINull() { return IsNull("FIRST_NAME_THAI"); }

        public bool IsFIRST_NAME_ENGNull() { return IsNull("FIRST_NAME_ENG"); }

        public bool IsLAST_NAME_ENGNull() { return IsNull("LAST_NAME_ENG"); }
    }
}
