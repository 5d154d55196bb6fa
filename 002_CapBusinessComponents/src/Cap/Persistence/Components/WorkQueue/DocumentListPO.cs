using System.Data;

namespace Cap.Persistence.Components.WorkQueue
{
    /// <summary>
    /// The documents required for a model with the application's checklist status of each.
    /// </summary>
    public class DocumentListPO : PersistenceObject
    {
        public void ReadDocumentList(string applicationNumber, string modelCode, DataSet ds)
        {
            Fill(ds, "DOCUMENT_LIST", "select d.*, h.document_status, h.received_dte from document_list d left join document_list_header h on h.document_cde = d.document_cde and h.application_number = @p0 where coalesce(d.model_cde, @p1) = @p1 order by d.document_cde",
                applicationNumber, modelCode);
        }
    }
}
