/*
 * Writes PBOC response records by handing a PBOCQuery entity's DataSource to a PBOCResponsePO
 * created in the constructor. Insert and Update route exceptions to
 * ExceptionHandler.HandleException. Dispose releases the persistence object and sets PO to null.
 */
using System;
using Cap.Infrastructure.Entities.PBOC;
using Cap.Persistence.Components;
using Cap.Persistence.Components.PBOC;
using Cap.Exceptions;
namespace Cap.Business.Components.PBOC
{
	/// <summary>
	/// Summary description for PBOCResponseBO.
	/// </summary>
	public class PBOCResponseBO : BusinessObject, IDisposable
	{
		#region Constructor

		public PBOCResponseBO()
		{
			// Stored in the inherited PO field and cast back to PBOCResponsePO in each call.
			this.PO = new PBOCResponsePO();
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
                ((PBOCResponsePO)PO).Insert(objPBOCEntity.DataSource,null,null);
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
                ((PBOCResponsePO)PO).Update(objPBOCEntity.DataSource, null, null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e, "");
                
            }
        }

        public int GetAppNo(string appNo)
        {
            int _maxNo = 0;
           
            return _maxNo;
        }
        #endregion
        #region IDisposable Implementation

		/// <summary>
		/// Destructor for object
		/// </summary>
		~PBOCResponseBO() 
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
					((PBOCResponsePO)PO).Dispose();
					// Clearing PO makes a repeated Dispose skip the release.
					PO = null;
				}

			}
		}

		#endregion
	}
}
