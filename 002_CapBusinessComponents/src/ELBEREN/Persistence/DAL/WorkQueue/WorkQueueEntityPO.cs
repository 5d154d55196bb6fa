using CAP.Business.Contracts;

namespace ELBEREN.Persistence.DAL.WorkQueue
{
    /// <summary>
    /// The same data-access object under the name that PhoneVerificationBO uses.
    /// </summary>
    public class WorkQueueEntityPO : NFS.Persistence.DAL.WorkQueue.WorkQueueEntityPO
    {
        public WorkQueueEntityPO(UserInfo user) : base(user)
        {
        }
    }
}
