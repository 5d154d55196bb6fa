/*
 * Reads a user's tree data, child nodes, privileges, a version number and a count of expiry days
 * through a TreePO held in the base-class PO field. Each method returning Tree creates a fresh
 * Tree and fills its DataSource, so separate calls never share tables. Exceptions go to
 * ExceptionHandler.HandleException with the "BusinessPolicy" name. If the handler returns, the
 * Tree methods return whatever was loaded, and ReadNoOfExpiryDays returns -1.
 */
#region USING DIRECTIVES

using System;
using Cap.Infrastructure.Entities.ApplicationPortal;
using Cap.Persistence.Components;
using Cap.Exceptions;
using Cap.Persistence.Components.ApplicationPortal;
#endregion

namespace Cap.Business.Components.ApplicationPortal
{
    /// <summary>
    ///	Business Object for User Tree view (read methods)
    /// </summary>
    public class TreeBO : BusinessObject, IDisposable
    {
        #region FINAL DECLARATIONS
        #endregion

        #region CONSTRUCTOR
        public TreeBO()
        {
            // PO must be a TreePO, because every read and Dispose cast it to that type.
            PO = new TreePO();
        }
        #endregion

        #region READ

        public Tree Read(string userName)
        {
            // Created before the try so an entity is returned even when the read fails; it may
            // then be empty.
            Tree objTree = new Tree();
            try
            {
                ((TreePO)PO).Read(userName, objTree.DataSource);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return objTree;
        }
        /// <summary>
        /// Passes the user, application id and parent name to ReadChildNodes, with null as the
        /// fourth argument, and fills a new Tree.
        /// </summary>
        public Tree ReadChildNode(string userName, string applicationId, string parentName)
        {

            Tree objTree = new Tree();
            try
            {
                ((TreePO)PO).ReadChildNodes(userName, applicationId, parentName, null, objTree.DataSource);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return objTree;
        }
        /// <summary>
        /// Passes null as the second argument to ReadUserPrivileges; the result arrives in a new
        /// Tree separate from those returned by Read.
        /// </summary>
        public Tree ReadUserPrivileges(string userName)
        {
            Tree objTree = new Tree();
            try
            {
                ((TreePO)PO).ReadUserPrivileges(userName, null, objTree.DataSource);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return objTree;
        }
        #region READ VERSION NUMBER 
        ///<summary>
        ///The below method is used to Read Version Number
        ///</summary>
        public Tree ReadVersionNumber()
        {
            // Takes no user input; the PO call receives null and a new Tree to fill.
            Tree objTree = new Tree();
            try
            {
                ((TreePO)PO).ReadVersionNumber(null, objTree.DataSource);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return objTree;
        }
        #endregion

        #region READ NO OF EXPIRY DAYS
        ///<summary>
        ///The below method is used to Read Number Of Expiry Days
        ///</summary>
        public int ReadNoOfExpiryDays(string UserName)
        {
            try
            {
                // On success the PO's value is returned as is.
                return ((TreePO)PO).GetNoOfExpiryDays(UserName);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            // Returned only when the PO call threw and the handler returned.
            return -1;
        }

        #endregion

        
        #endregion
        #region PRIVATE VARIABLES
        #endregion

        #region INTERFACE IMPLEMENTATIONS
        #region PUBLIC METHODS
        #region DTOR
        ~TreeBO()
        {
            // Dispose(false) releases nothing; only an explicit Dispose call frees the PO.
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Checking PO for null and then clearing it makes repeated Dispose calls harmless; reads
        /// after disposal fail inside their try blocks.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (PO != null)
                {
                    ((TreePO)PO).Dispose();
                    PO = null;
                }
            }
        }
        #endregion

        #endregion

        #endregion

        #region PROTECTED VARIABLES
        #endregion

        #region PRIVATE METHODS
        #endregion

        #region PROTECTED METHODS
        #endregion
    }
}
