using System.Data;
using Cap.Infrastructure.Entities.ApplicationRegister;
using Cap.Persistence.Components.Proposal;

namespace Cap.Persistence.Components.ApplicationRegister
{
    /// <summary>
    /// The proposal control panel with the application register's search.
    /// </summary>
    public class ApplicationRegisterPO : ProposalControlPanelPO
    {
        public DataTable Read(ApplicationRegisterSearchOpts options, bool isAuthorizedUser)
        {
            return new WorkQueue.ApplicationRegisterPO().ReadApplicationRegister(options, isAuthorizedUser);
        }
    }
}
