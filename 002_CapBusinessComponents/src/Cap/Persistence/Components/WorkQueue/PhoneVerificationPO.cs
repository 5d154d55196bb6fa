/*
 * Loads an application's verification rows, for every identification or just one, and its
 * checklist header rows into named DataSet tables. Only verification rows are saved back: new ones
 * by Insert and changed ones by Update.
 */
using System.Data;

namespace Cap.Persistence.Components.WorkQueue
{
    /// <summary>
    /// The phone and fax verifications of an application (PHONEVERIFICATION) and its document
    /// tracking header (DOCUMENT_LIST_HEADER).
    /// </summary>
    public class PhoneVerificationPO : PersistenceObject
    {
        public override void Read(string applicationNumber, DataSet ds)
        {
            Fill(ds, "PHONEVERIFICATION", "select * from phoneverification where application_number = @p0 order by identification_code, identification_number", applicationNumber);
        }

        public void Read(string applicationNumber, string identificationCode, DataSet ds)
        {
            // The string code is cast to numeric in the query, so it must hold a number.
            Fill(ds, "PHONEVERIFICATION", "select * from phoneverification where application_number = @p0 and identification_code = @p1::numeric order by identification_number", applicationNumber, identificationCode);
        }

        public void ReadDTSHeader(string applicationNumber, DataSet ds)
        {
            // Ordered by document code, as DocumentListHeaderPO also orders its reads of this
            // table.
            Fill(ds, "DOCUMENT_LIST_HEADER", "select * from document_list_header where application_number = @p0 order by document_cde", applicationNumber);
        }

        public override void Insert(DataSet ds)
        {
            Save(ds, "PHONEVERIFICATION", DataViewRowState.Added);
        }

        public override void Update(DataSet ds)
        {
            Save(ds, "PHONEVERIFICATION", DataViewRowState.ModifiedCurrent);
        }
    }
}
