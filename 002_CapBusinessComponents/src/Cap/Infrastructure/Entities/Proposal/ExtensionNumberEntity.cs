using System;
using System.Collections;
using Cap.Infrastructure.Entities;
using Cap.Business.Components.Proposal;

namespace Cap.Infrastructure.Entities.Proposal
{
    public class ExtensionNumberEntity : StateFullBusinessEntity
    {
        static ExtensionNumberEntity extensionNumberEntity;
        static ArrayList queue;
        static int count;
        static int maxCount;
        static int nextNumber;
        static readonly Object lockObject = new Object();

        private ExtensionNumberEntity()
        {

            queue = new ArrayList();
            count = 0;
            maxCount = 10;
            LoadQueue();//Loading in Queue
            
        }

        /// <summary>
        /// It First fetch max extension number from db and then generates 10 next nuber 
        /// and enqueue them
        /// </summary>
        private static void LoadQueue() 
        {
            ProposalBO proposalBO = new ProposalBO();

            nextNumber = proposalBO.GetExtensionNumber();

            for (int i = 0; i < maxCount; i++)
            {
                // GetExtensionNumber gives the stored maximum plus one, so with a stored maximum
                // of 41 the queue holds 0000042 to 0000051.
                EnQueue(GenerateExtensionNumber(nextNumber));
                ++nextNumber;
            }
        }
        /// <summary>
        /// This function generates extension number
        /// Extension number concat zero in the left until it will be seven chars long
        /// </summary>
        /// <param name="nbr"></param>
        /// <returns>returns formatted extension number</returns>
        private static string GenerateExtensionNumber(int nbr)
        {
                            
                string number = nbr.ToString();
                string zeros = string.Empty;
                // Pads only up to seven characters; longer numbers are returned unchanged, so 123
                // gives 0000123 and 12345678 stays 12345678.
                for (int index = number.Length; index < 7; index++)
                {
                    zeros = zeros + "0";

                }
                return zeros + number;
        }

        protected override void AddTables()
        {
        }

        protected override void CreateChildEntities()
        {
        }

        /// <summary>
        /// Returns null rather than a copy.
        /// </summary>
        public override object Clone()
        {
            return null;
        }

        /// <summary>
        /// When A function calls this EnQueue function, Extension Number is added to the 
        /// end of the queue
        /// </summary>
        /// <param name="extensionNumber">It is extention Number</param>
        private static void EnQueue(Object extensionNumber)
        {
            // Adds are silently dropped once ten numbers are queued.
            if (ExtensionNumberEntity.count < ExtensionNumberEntity.maxCount)//max 10 is allowed
            {
                ExtensionNumberEntity.queue.Add(extensionNumber);
                ++ExtensionNumberEntity.count;
            }
        }
        /// <summary>
        /// It Dequeu the top item from Queue.Also it makes sure that the number of 
        /// items are ten in the Queue always
        /// </summary>
        /// <returns></returns>
        private static Object DeQueue()
        {
            Object extensionNumber;
            
            // Count is read before the lock is taken, so two callers can both pass this check;
            // after start-up the count is already back to ten when the lock is released.
            if (ExtensionNumberEntity.count > 0)
            {
                lock (lockObject)
                {
                    extensionNumber = ExtensionNumberEntity.queue[0];
                    ExtensionNumberEntity.queue.RemoveAt(0);
                    --ExtensionNumberEntity.count;
                    // The refill happens inside the same lock as the removal, so each caller takes
                    // one number and exactly one new number is added at the tail, keeping ten
                    // queued.
                    EnQueue(ExtensionNumberEntity.GenerateExtensionNumber(ExtensionNumberEntity.nextNumber));
                    ++ExtensionNumberEntity.nextNumber;
                }
                if (extensionNumber != null)
                    return extensionNumber;
            }
            return null;

        }

        public static string GetExtensionNumber()
        {
            // The single instance is created on first use, under the lock, which loads the queue
            // from the database once.
            lock (lockObject)
            {
                if (extensionNumberEntity == null)
                    extensionNumberEntity = new ExtensionNumberEntity();
            }
            Object extensionNumber = DeQueue();
            // Callers receive the string -1 when no number could be dequeued.
            if (extensionNumber == null)
                return "-1";
            return (string)extensionNumber;
        }


    }
}
