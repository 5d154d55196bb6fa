/*
 * Holds NCIIC check results, one row per queried ID card number and name, with a text response
 * code, the photo as bytes and the inquiry time. Rows are built as NCIIC_RESPONSERow by
 * NewRowFromBuilder, which lets the indexer and NewNCIIC_RESPONSERow cast them. A new row stays
 * detached until a caller adds it to Rows.
 */
using System;
using System.Data;

namespace Cap.Infrastructure.Entities.TypedDataSets.NCIIC
{
    /// <summary>
    /// NCIIC check results: the answer code (00001 to 00005) and photo per ID card number and name.
    /// </summary>
    [Serializable]
    public class NCIIC_RESPONSEDataTable : DataTable
    {
        public NCIIC_RESPONSEDataTable() : base("NCIIC_RESPONSE")
        {
            Columns.Add("ID_CARD_NO", typeof(string));
            Columns.Add("NAME", typeof(string));
            Columns.Add("NCIIC_RESPONSE_CDE", typeof(string));
            Columns.Add("IMAGE", typeof(byte[]));
            Columns.Add("INQUIRY_DATETIME", typeof(DateTime));
        }

        /// <summary>
        /// Same value as Rows.Count, so valid indexes run from 0 to Count - 1.
        /// </summary>
        public int Count
        {
            get { return Rows.Count; }
        }

        public NCIIC_RESPONSERow this[int index]
        {
            get { return (NCIIC_RESPONSERow)Rows[index]; }
        }

        public NCIIC_RESPONSERow NewNCIIC_RESPONSERow() { return (NCIIC_RESPONSERow)NewRow(); }

        protected override Type GetRowType() { return typeof(NCIIC_RESPONSERow); }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new NCIIC_RESPONSERow(builder); }
    }

    public class NCIIC_RESPONSERow : DataRow
    {
        internal NCIIC_RESPONSERow(DataRowBuilder builder) : base(builder) { }

        public string ID_CARD_NO
        {
            get { return (string)this["ID_CARD_NO"]; }
            set { this["ID_CARD_NO"] = value; }
        }

        public string NAME
        {
            get { return (string)this["NAME"]; }
            set { this["NAME"] = value; }
        }

        public string NCIIC_RESPONSE_CDE
        {
            get { return (string)this["NCIIC_RESPONSE_CDE"]; }
            set { this["NCIIC_RESPONSE_CDE"] = value; }
        }

        /// <summary>
        /// Reading IMAGE after SetIMAGENull, or on any row where it holds DBNull, makes the byte[]
        /// cast throw, and the other getters fail the same way.
        /// </summary>
        public byte[] IMAGE
        {
            get { return (byte[])this["IMAGE"]; }
            set { this["IMAGE"] = value; }
        }

        public DateTime INQUIRY_DATETIME
        {
            get { return (DateTime)this["INQUIRY_DATETIME"]; }
            set { this["INQUIRY_DATETIME"] = value; }
        }

        /// <summary>
        /// No setter of this kind exists for NCIIC_RESPONSE_CDE or INQUIRY_DATETIME.
        /// </summary>
        public void SetID_CARD_NONull() { this["ID_CARD_NO"] = DBNull.Value; }

        public void SetNAMENull() { this["NAME"] = DBNull.Value; }

        public void SetIMAGENull() { this["IMAGE"] = DBNull.Value; }
    }
}
