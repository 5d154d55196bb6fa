/*
 * Writes PBOC request records through a PBOCRequestPO held in the inherited PO field. Insert and
 * Update hand a PBOCQuery entity's DataSource to that object. GetAppNo returns an integer the PO
 * reads for an application number and an indicator. Exceptions go to
 * ExceptionHandler.HandleException, and Dispose releases the PBOCRequestPO and clears PO.
 */
using System;
using Cap.Infrastructure.Entities.PBOC;
using Cap.Persistence.Components;
using Cap.Persistence.Components.PBOC;
using Cap.Exceptions;

namespace Cap.Business.Components.PBOC
{
	/// <summary>
	/// Summary description for PBOCRequestBO.
	/// </summary>
	public class PBOCRequestBO : BusinessObject, IDisposable
	{
		#region Constructor

		public PBOCRequestBO()
		{
			// Stored in the inherited PO field and cast back to PBOCRequestPO in every call.
			this.PO = new PBOCRequestPO();
		}
		#endregion
        #region Public Methods

        public void Read(string _AppNumber)
        {

        }

        public void Insert(PBOCQuery objPBOCEntity)
        {
            try
            {
                ((PBOCRequestPO)PO).Insert(objPBOCEntity.DataSource,null,null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e, "");
                
            }
        }

        public void Delete()
        {

        }

        public void Update(PBOCQuery objPBOCEntity)
        {
            try
            {
                ((PBOCRequestPO)PO).Update(objPBOCEntity.DataSource, null, null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e, "");
               
            }
        }

		public int GetAppNo(string appNo, int indicator)
        {
            // Stays 0 when the call fails and HandleException returns, so callers cannot tell a
            // failure from a result of 0.
            int _maxNo = 0;
            try
            {
                _maxNo = ((PBOCRequestPO)PO).GetAppNo(appNo, indicator);
            }
            catch(Exception e)
            {
                ExceptionHandler.HandleException(e, "");
                
            }
            return _maxNo;
        }
        #endregion

		#region IDisposable Implementation

		/// <summary>
		/// Destructor for object
		/// </summary>
		~PBOCRequestBO() 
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
			// The finalizer passes false, so the PO is released only by an explicit Dispose.
			if (disposing) 
			{
				if (PO!=null)
				{
					((PBOCRequestPO)PO).Dispose();
					// Clearing PO makes a repeated Dispose skip the release.
					PO = null;
				}

			}
		}

		#endregion

	}
}
