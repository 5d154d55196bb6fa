using System;
using System.Data;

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

        /// <summary>
        /// The highest extension number stored, 0 when there is none.
        /// </summary>
        public int GetMaxExtensionNumber()
        {
            return Convert.ToInt32(Scalar("select coalesce(max(extension_nbr::int), 0) from application"));
        }

        public void UpdateExtensionNumber(IDbTransaction tx, string applicationNumber, string extensionNumber)
        {
            Execute("update application set extension_nbr = @p1 where application_number = @p0", applicationNumber, extensionNumber);
        }
    }
}
