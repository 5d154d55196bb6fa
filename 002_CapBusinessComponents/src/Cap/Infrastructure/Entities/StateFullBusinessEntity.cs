using System;

namespace Cap.Infrastructure.Entities
{
    /// <summary>
    /// An entity that is built once and cached: the constructor adds its tables, then its child
    /// entities.
    /// </summary>
    [Serializable]
    public abstract class StateFullBusinessEntity : BusinessEntity, ICloneable
    {
        protected StateFullBusinessEntity()
        {
            AddTables();
            CreateChildEntities();
        }

        protected abstract void AddTables();

        protected abstract void CreateChildEntities();

        public abstract object Clone();
    }
}
