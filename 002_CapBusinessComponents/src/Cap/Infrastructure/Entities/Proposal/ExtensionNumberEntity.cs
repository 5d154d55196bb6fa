using System;
using System.Collections;
using Cap.Infrastructure.Entities;
using Cap.Business.Components.Proposal;

namespace Cap.Infrastructure.Entities.Proposal
{
    public class ExtensionNumberEntity : StateFullBusinessEntity
    {
        static ExtensionNumberEntity extNumber;
        static ArrayList queue;
        static int count;
        static int maxCount;
        static int maxNumber;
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

            maxNumber = proposalBO.GetExtensionNumber();

            for (int i = 0; i < maxCount; i++)
            {
                // The first number handed out is the stored maximum itself, not maximum plus one;
                // with a stored maximum of 41 the queue holds 0000041 to 0000050.
                EnQueue(GenerateExtensionNumber(maxNumber));
                ++maxNumber;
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
                            
                string entityString = nbr.ToString();
                int entityStringLength = entityString.Length;
                string result = string.Empty;
                // Pads only up to seven characters; longer numbers are returned unchanged, so 123
                // gives 0000123 and 12345678 stays 12345678.
                for (int index = entityStringLength; index < 7; index++)
                {
                    result = result + "0";

                }
                entityString = result + entityString;
                return entityString;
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
        /// <param name="obj">It is extention Number</param>
        private static void EnQueue(Object obj)
        {
            // Adds are silently dropped once ten numbers are queued.
            if (ExtensionNumberEntity.count < ExtensionNumberEntity.maxCount)//max 10 is allowed
            {
                ExtensionNumberEntity.queue.Add(obj);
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
            Object obj;
            
            // Count is read before the lock is taken, so two callers can both pass this check;
            // after start-up the count is already back to ten when the lock is released.
            if (ExtensionNumberEntity.count > 0)
            {
                lock (lockObject)
                {
                    obj = ExtensionNumberEntity.queue[0];
                    ExtensionNumberEntity.queue.RemoveAt(0);
                    --ExtensionNumberEntity.count;
                    // The refill happens inside the same lock as the removal, so each caller takes
                    // one number and exactly one new number is added at the tail, keeping ten
                    // queued.
                    EnQueue(ExtensionNumberEntity.GenerateExtensionNumber(ExtensionNumberEntity.maxNumber));
                    ++ExtensionNumberEntity.maxNumber;
                }
                if (obj != null)
                    return obj;
            }
            return null;

        }

        public static string GetExtensionNumber()
        {
            // The single instance is created on first use, under the lock, which loads the queue
            // from the database once.
            lock (lockObject)
            {
                if (extNumber == null)
                    extNumber = new ExtensionNumberEntity();
            }
            Object obj = DeQueue();
            // Callers receive the string -1 when no number could be dequeued.
            if (obj == null)
                return "-1";
            return (string)obj;
        }


    }
}
