namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The queue of credit-bureau requests (CREDIT_BUREAU_REQUEST).
    /// </summary>
    public class CreditBureauPO : PersistenceObject
    {
        public void InsertCBRecord(string applicationNumber)
        {
            Execute("insert into credit_bureau_request (application_number) values (@p0)", applicationNumber);
        }
    }
}
