using System;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The extension numbers of the applications.
    /// </summary>
    public class ExtensionNumberPO : PersistenceObject
    {
        public string GetExtNumber(string applicationNumber)
        {
            return Convert.ToString(Scalar("select extension_nbr from application where application_number = @p0", applicationNumber));
        }
    }
}
