using System;

namespace Cap.Persistence.Components.Lookup
{
    /// <summary>
    /// Dealers (BUSINESS_PARTNER).
    /// </summary>
    public class DDLDealerPO : PersistenceObject
    {
        /// <summary>
        /// The dealer's legal-status code; empty when none is set.
        /// </summary>
        public void GetLegalStCode(long dealerId, ref string legalStatusCode)
        {
            legalStatusCode = Convert.ToString(Scalar("select legal_status_cde from business_partner where business_partner_id = @p0", dealerId));
        }
    }
}
