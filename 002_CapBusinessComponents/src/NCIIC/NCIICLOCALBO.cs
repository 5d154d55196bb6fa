/*
 * Wraps the NCIICLOCALPO persistence object, held in the inherited PO field, for reading,
 * inserting, updating and deleting stored verification answers kept in an NCIICEntity's
 * DataSource. Each method passes any exception to ExceptionHandler.HandleException with an empty
 * policy name instead of returning a status.
 */
using System;
using Cap.Infrastructure.Entities.NCIIC;
using Cap.Persistence.Components.NCIIC;
using Cap.Exceptions;
using CAP.Business.Contracts.NCIIC;
namespace Cap.Business.Components.NCIIC
{
	public class NCIICLOCALBO : BusinessObject, IDisposable
	{
		public NCIICLOCALBO()
		{
			PO = new NCIICLOCALPO();
		}
		/// <summary>
		/// Fills the given entity's DataSource with the rows selected by the full SQL text in
		/// WhereClouse and returns the same entity.
		/// </summary>
		public NCIICEntity Read(string WhereClouse, NCIICEntity objNCIICEntity  )
		{
			try
			{
				((NCIICLOCALPO)PO).ReadNCIIC(WhereClouse, objNCIICEntity.DataSource, null);
			}
			catch (Exception ex)
			{
				ExceptionHandler.HandleException (ex,String.Empty);
			}
			return objNCIICEntity;
		}
		public void Insert (NCIICEntity objNCIICEntity)
		{
			try
			{
				((NCIICLOCALPO)this.PO).Insert(objNCIICEntity.DataSource, null, null);
			}
			catch (Exception ex)
			{
				ExceptionHandler.HandleException (ex,String.Empty);
			}
		}
		/// <summary>
		/// Deletes one stored answer per pair using the trimmed ID card number and name; an
		/// exception stops the loop, so later pairs are not attempted.
		/// </summary>
		public void Delete(NCIICParams[] objNCIICParams)
		{
			try
			{
				for(int i=0;i<=objNCIICParams.Length-1;i++)
				{
					((NCIICLOCALPO)this.PO).Delete(objNCIICParams[i].IDCard.Trim(), objNCIICParams[i].Name.Trim(), null, null);
				}
			}
			catch (Exception ex)
			{
				ExceptionHandler.HandleException (ex,String.Empty);
			}		
		}
        /// <summary>
        /// Same loop as the overload above, for the contracts NCIICParams type.
        /// </summary>
        public void Delete(CAP.Business.Contracts.NCIIC.NCIICParams[] objNCIICParams) {
            try {
                for (int i = 0; i <= objNCIICParams.Length - 1; i++) {
                          ((NCIICLOCALPO)this.PO).Delete(objNCIICParams[i].IDCard.Trim(), objNCIICParams[i].Name.Trim(), null, null);
                }
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex, String.Empty);
            }
        }

		public void Update(NCIICEntity objNCIICEntity)
		{
			try
			{
				((NCIICLOCALPO)this.PO).Update(objNCIICEntity.DataSource, null, null);
			}
			catch (Exception ex)
			{
				ExceptionHandler.HandleException (ex,String.Empty);
			}
		}
		

		~NCIICLOCALBO()
		{
			Dispose(false);
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Only an explicit Dispose releases PO and sets it to null; the finalizer path leaves PO
		/// alone.
		/// </summary>
		public virtual void Dispose(bool disposing)
		{
			if (disposing)			// if Called from Client
			{
				if (PO != null)
				{
					((NCIICLOCALPO)PO).Dispose();
                    PO=null;
				}
			}
		}
	}
}
