using System;

namespace Cap.Infrastructure.Entities.ApplicationRegister
{
    /// <summary>
    /// The register's search options under the name the application register uses.
    /// </summary>
    [Serializable]
    public class ApplicationRegisterSearchOpts : WorkQueue.ApplicationRegisterSearchOpts
    {
    }
}
