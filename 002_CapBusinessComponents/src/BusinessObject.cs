using Cap.Infrastructure.Entities;
using Cap.Business.Components.Interfaces;
using Cap.Persistence.Components;

namespace Cap.Business.Components
{
    /// <summary>
    /// This class implements different life cycle events 
    /// </summary>
    public abstract class BusinessObject : IBusinessObject
    {
        /// <summary>
        /// Each derived business object assigns its own persistence object here in its constructor
        /// and casts it back to that concrete type on every call.
        /// </summary>
        protected PersistenceObject		PO					;

        #region IBusinessContext Members

        /// <summary>
        /// This function validates different elements of an entity
        /// along with the cross relationships
        /// </summary>
        /// <returns></returns>
        public bool	ValidateEntity() { return false;}

        #endregion						

    }

}
