/*
 * Wraps a MessagesPO persistence object for reading, inserting, updating and deleting message
 * records, and for reading recipient user ids. Each read creates an empty Messages or DataSet, has
 * the persistence object fill it, and returns it. The write methods pass the entity's DataSource
 * straight through. Every exception goes to ExceptionHandler.HandleException under the
 * "BusinessPolicy" policy, and Dispose releases the persistence object once.
 */
using Cap.Persistence.Components.CommunicationChannel;
using Cap.Infrastructure.Entities.CommunicationChannel;
using Cap.Exceptions;
using Cap.Infrastructure.Entities;
using System.Data;

namespace Cap.Business.Components.CommunicationChannel
{
    public class MessagesBO : BusinessObject, System.IDisposable
    {
        public MessagesBO ()
        {
            // PO is created once here and shared by every method until Dispose sets it to null. A
            // call after Dispose throws NullReferenceException, which then goes to the handler.
            PO = new MessagesPO ();
        }

        public Messages Read (string applicationNumber)
        {
            // If the handler returns instead of throwing, the caller still gets this Messages
            // object with whatever the read had loaded.
            Messages userMessages = new Messages ();
            try
            {
                ((MessagesPO) PO).Read (applicationNumber, userMessages.DataSource);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException (ex, "BusinessPolicy");
            }

            return userMessages;
        }

        public Messages ReadMessageByUserId (string userId)
        {
            Messages userMessages = new Messages ();
            try
            {
                ((MessagesPO)PO).ReadMessageByUserId(userId, userMessages.DataSource);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException (ex, "BusinessPolicy");
            }

            return userMessages;
        }

        /// <summary>
        /// Read recepient user id based on application id
        /// </summary>
        public DataSet ReadRecepientUserId (string applicationNumber)
        {
            // Filled in place by the persistence call, and returned even when the read failed and
            // the handler returned.
            var ds = new DataSet ();
            try
            {
                ((MessagesPO) PO).ReadRecepientUserId (applicationNumber, ds);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException (ex, "BusinessPolicy");
            }

            return ds;
        }

        public void Insert (Messages userMessages)
        {
            try
            {
                ((MessagesPO) PO).Insert (userMessages.DataSource);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException (ex, "BusinessPolicy");
            }
        }

        public void Update (Messages userMessages)
        {
            try
            {
                ((MessagesPO) PO).Update (userMessages.DataSource);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException (ex, "BusinessPolicy");
            }
        }

        public void Delete (Messages userMessages)
        {
            try
            {
                ((MessagesPO) PO).Delete (userMessages.DataSource);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException (ex, "BusinessPolicy");
            }
        }

        /// <summary>
        /// The finalizer passes false so the managed PO is not touched during finalization.
        /// </summary>
        ~MessagesBO ()
        {
            Dispose (false);
        }

        public void Dispose ()
        {
            Dispose (true);
            // Once PO is released there is nothing left for the finalizer to do, so it is
            // suppressed.
            System.GC.SuppressFinalize (this);
        }

        protected virtual void Dispose (bool disposing)
        {
            if (disposing && PO != null)
            {
                ((MessagesPO) PO).Dispose ();
                // Clearing PO makes a second Dispose call do nothing.
                PO = null;
            }
        }
    }
}
