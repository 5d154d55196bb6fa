using System.Data;

namespace Cap.Persistence.Components.Lookup
{
    /// <summary>
    /// The documents of the checklist (DOCUMENT_LIST), all or those listed for an application.
    /// </summary>
    public class DDLDocumentTrackingPO : PersistenceObject
    {
        public void ReadAll(DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "Document", "select document_cde, document_dsc from document_list order by document_cde");
        }

        public void Read(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "Document", "select l.document_cde, l.document_dsc from document_list l join document_list_header h on h.document_cde = l.document_cde where h.application_number = @p0 order by l.document_cde", applicationNumber);
        }
    }
}
