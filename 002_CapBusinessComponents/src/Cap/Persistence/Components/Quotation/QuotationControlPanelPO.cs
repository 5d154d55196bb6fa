using System;
using System.Data;

namespace Cap.Persistence.Components.Quotation
{
    /// <summary>
    /// The quotation control panel: a user's quotations dated from a time on, newest first; the
    /// search type "C" keeps those converted to a proposal, "O" those still open, any other all.
    /// </summary>
    public class QuotationControlPanelPO : PersistenceObject
    {
        public void Read(DateTime quotationDate, string userId, string searchType, DataSet ds)
        {
            Fill(ds, "QuotationControlPanel", "select * from quotation_header where user_name = @p1 and quot_date >= @p0"
                + " and case @p2 when 'C' then application_number is not null when 'O' then application_number is null else true end order by quot_date desc", quotationDate, userId, searchType);
        }

        public DataTable ReadQuotation(DateTime quotationDate, string userId, string searchType)
        {
            DataSet ds = new DataSet();
            Read(quotationDate, userId, searchType, ds);
            return ds.Tables[0];
        }
    }
}
