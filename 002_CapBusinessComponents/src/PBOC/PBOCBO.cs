/*
 * Moves PBOC application data between callers and the PBOC persistence layer. Most methods cast
 * the inherited PO, a PBOCPO created in the constructor, and hand it an application number and/or
 * an entity's DataSource. ReadData instead builds its own CAP_PBOC_QueryPO with a parameter table
 * keyed by APPLICATION_NUMBER. Every method routes exceptions to ExceptionHandler.HandleException.
 * When that handler returns, each method falls through to a default result: the new entity, an
 * empty string or null. Dispose releases the PBOCPO and sets PO to null, so no method should be
 * called after it.
 */
using System;
using CAP.Business.Contracts.PBOC;
using Cap.Infrastructure.Entities.PBOC;
using SolvaBex.Core.Entities.Collection;
using SolvaBex.Core.Infrastructure.DBViews;
using Cap.Persistence.Components;
using Cap.Persistence.Components.PBOC;
using ELBEREN.Persistence.DAL.PBOC;
using Cap.Exceptions;
namespace Cap.Business.Components.PBOC
{
    /// <summary>
    /// Business methods related to PBOC.
    /// </summary>
    public class PBOCBO : BusinessObject, IDisposable
    {
		#region Constructor

        public PBOCBO()
        {
            // Created once per business object and shared by every PO-based method until Dispose.
            this.PO = new PBOCPO();
        }
	#endregion

        #region Public Methods

        public PBOCEntity Read(string _AppNumber)
        {
            // Created before the read and returned even if the read fails and HandleException
            // returns.
            PBOCEntity Entity = new PBOCEntity();
            try
            {
                ((PBOCPO)PO).Read(_AppNumber, Entity.DataSource,null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e, "");
               
            }
            return Entity;
        }

        public void Insert(PBOCEntity objPBOCEntity)
        {
            try
            {
                ((PBOCPO)PO).Insert(objPBOCEntity.DataSource,null,null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e, "");
                
            }
        }

        public void Delete()
        {

        }

        /// <summary>
        /// Only the application number is passed; the persistence call does the status change.
        /// </summary>
        public void CAPPRescore_RequestUpdate(string appNbr)
        {
            try
            {
                ((PBOCPO)PO).CAPPRescore_RequestUpdate(appNbr, null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e, "");
            }
        }
        public string CAPPRescore_GetStatus(string appNbr)
        {
            // Stays the empty string when the persistence call fails and HandleException returns,
            // so callers should treat "" as "no status read".
            string strStatus="";
            try
            {
                strStatus = ((PBOCPO)PO).CAPPRescore_GetStatus(appNbr, null);
            }
            catch (Exception ex)
            {
                // Exceptions here use the "BusinessPolicy" policy name, unlike the empty name used
                // by Read, Insert and Update.
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return strStatus;
        }

        public void Update(PBOCEntity objPBOCEntity)
        {
            try
            {
                ((PBOCPO)PO).Update(objPBOCEntity.DataSource, null, null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e, "");
                
            }
        }

        /// <summary>
        /// The ref parameter is never reassigned; only its DataSource is passed on, so the caller's
        /// own entity is the one used.
        /// </summary>
        public void GETPBOC_PREREQUISITES(string _appNbr, ref PBOCAIEntity objPBOCAIEntity)
        {
            try
            {
                ((PBOCPO)PO).GETPBOC_PREREQUISITES(_appNbr, objPBOCAIEntity.DataSource, null);
            }
            catch(Exception e)
            {
                ExceptionHandler.HandleException(e, "");
                
            }
        }
        public void GETPBOC_Query(string _appNbr, ref PBOCQuery objPBOCQuery)
        {
            try
            {
                ((PBOCPO)PO).GETPBOC_Query(_appNbr, objPBOCQuery.DataSource, null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e, "");
            }
        }

        #region ReadData
        /// <summary>	
        /// This method is used to read  one CAP_PBOC_Query
        /// </summary>
        /// <param name="applicationNumber">Unique identity of CAP_PBOC_Query</param>	
        /// <returns>instance of CAP_PBOC_Query</returns>
        public GenericCollection<CAP_PBOC_Query> ReadData(string applicationNumber)
        {
            try
            {
                // Uses a separate persistence object, built with a null argument, rather than the
                // shared PO.
                CAP_PBOC_QueryPO objPO = new CAP_PBOC_QueryPO(null);
                System.Collections.Hashtable hashparam = new System.Collections.Hashtable();
                // A Hashtable of parameter name to value; APPLICATION_NUMBER is its only entry.
                hashparam.Add("APPLICATION_NUMBER", applicationNumber);
                return objPO.ReadCAP_PBOC_Query(hashparam);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e, "BusinessPolicy");
            }
            // Reached only when the read threw and HandleException returned, so callers must
            // handle null.
            return null;
        }
	    #endregion

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Destructor for object
        /// </summary>
        ~PBOCBO() 
        {
            Dispose(false);
        }

        /// <summary>
        /// Dispose off the object
        /// </summary>
        public void Dispose() 
        {
			// Take yourself off the Finalization queue 
			// to prevent finalization code for this object
			// from executing a second time.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		public virtual void Dispose(bool disposing) 
        {
           // Only an explicit Dispose releases the PO. The finalizer passes false because other
           // managed objects may already be finalized.
           if (disposing) 
            {
                if (PO!=null)
                {
                    ((PBOCPO)PO).Dispose();
                    // Nulled so that a second Dispose skips the release.
                    PO = null;
                }

		   }
        }

        #endregion
    }

}
