using System.Data;

namespace Cap.Persistence.Components.NCIIC
{
    /// <summary>
    /// The NCIIC answers of an application's applicants: the cached NCIIC_RESPONSE rows of the
    /// ID card numbers and names in its APPLICANT_NCIIC records.
    /// </summary>
    public class NCIICPO : NCIICLOCALPO
    {
        public void Read(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "NCIIC_RESPONSE", "select r.* from nciic_response r join applicant_nciic a on a.id_card_no = r.id_card_no and a.name = r.name where a.application_number = @p0",
                applicationNumber);
        }
    }
}
