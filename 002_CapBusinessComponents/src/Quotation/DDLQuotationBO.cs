using Cap.Exceptions;
using Cap.Infrastructure.Entities.Descriptions;
using Cap.Infrastructure.Entities.LookUp;
using Cap.Infrastructure.Entities.PersistenceTM;
using Cap.Infrastructure.Entities.Quotation;
using Cap.Infrastructure.Entities.TypedDataSets.DropDownLists;
using Cap.Persistence.Components.ConfigParameters;
using Cap.Persistence.Components.Descriptions;
using Cap.Persistence.Components.Lookup;
using Cap.Persistence.Components.PersistenceTM;
using Cap.Persistence.Components.Quotation;
using Cap.Utility;
using Cap.Utility.Exceptions;

namespace Cap.Business.Components.Quotation
{
    /// <summary>
    /// Defines methods that encapsulate business logic for the Quotation Drop-down Lists (DDLs)
    /// </summary>
    /// <remarks>
    /// The Quotation DDLs are used for decoupling significant attributes for an existing Quotation to dependent attributes
    /// for a new Quotation.
    /// </remarks>
    public class DDLQuotationBO : BusinessObject 
    {
        #region Constructors

        /// <summary>
        /// Takes no setup; the class exposes static members only.
        /// </summary>
        public DDLQuotationBO()
        {
            
        }

        #endregion

        #region Static Methods
    
        /// <summary>
        /// Always returns null, so callers must allow for a null table.
        /// </summary>
        public static BranchLookUpDataTable GetBranchList()
        {
            return null;
        }

     
        #endregion
     
    }
}
