using System.Collections;
using CAP.Business.Contracts;
using CAP.Business.Contracts.WorkQueue;
using SolvaBex.Core.Entities.Collection;

namespace NFS.Persistence.DAL.WorkQueue
{
    /// <summary>
    /// Print data of an application (view ContractPrintingEntity) and its phone and fax
    /// verifications (view WorkQueueEntity with the PhoneVerification rows) as contract objects.
    /// </summary>
    public class WorkQueueEntityPO : DataAccessObject
    {
        public WorkQueueEntityPO(UserInfo user) : base(user)
        {
        }

        public GenericCollection<ContractPrintingEntity> ReadAssetAcceptanceDevDoc(Hashtable filter)
        {
            return Read<ContractPrintingEntity, GenericCollection<ContractPrintingEntity>>(filter);
        }

        public GenericCollection<ContractPrintingEntity> ReadContractPrinting(Hashtable filter)
        {
            return Read<ContractPrintingEntity, GenericCollection<ContractPrintingEntity>>(filter);
        }

        public GenericCollection<ContractPrintingEntity> ReadDDLetterPrinting(Hashtable filter)
        {
            return Read<ContractPrintingEntity, GenericCollection<ContractPrintingEntity>>(filter);
        }

        /// <summary>
        /// The matching entities, each with all verification rows of its application.
        /// </summary>
        public GenericCollection<WorkQueueEntity> Read(Hashtable filter)
        {
            GenericCollection<WorkQueueEntity> result = Read<WorkQueueEntity, GenericCollection<WorkQueueEntity>>(filter);
            foreach (WorkQueueEntity entity in result.m_current)
            {
                Hashtable verificationFilter = new Hashtable();
                verificationFilter.Add("APPLICATION_NUMBER", entity.APPLICATION_NUMBER);
                entity.PhoneFaxVerification = Read<PhoneVerification, GenericCollection<PhoneVerification>>(verificationFilter).m_current;
            }
            return result;
        }

        /// <summary>
        /// Writes the entity's verification rows to PHONEVERIFICATION.
        /// </summary>
        public void Insert(WorkQueueEntity entity)
        {
            Write(entity.PhoneFaxVerification, false);
        }
    }
}
