/*
 * Replaces the base class's plain DataSet with a typed one in the constructor, then exposes its
 * two tables through properties that cast ds back to that type.
 */
using System;

namespace Cap.Infrastructure.Entities.ApplicationPortal
{
    /// <summary>
    /// A user's login row (BP_SYS_USER) with its password history (BP_SYS_USER_HTR).
    /// </summary>
    [Serializable]
    public class LoginConfiguration : BusinessEntity
    {
        public LoginConfiguration()
        {
            ds = new TypedDataSets.LoginConfiguration();
        }

        public TypedDataSets.LoginConfiguration.BP_SYS_USERDataTable BP_SYS_USER
        {
            // The cast throws InvalidCastException if ds is later reassigned to a different
            // DataSet type.
            get { return ((TypedDataSets.LoginConfiguration)ds).BP_SYS_USER; }
        }

        public TypedDataSets.LoginConfiguration.BP_SYS_USER_HTRDataTable BP_SYS_USER_HTR
        {
            get { return ((TypedDataSets.LoginConfiguration)ds).BP_SYS_USER_HTR; }
        }
    }
}
