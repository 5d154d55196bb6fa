using System.Data;

namespace Cap.Infrastructure.Entities
{
    /// <summary>
    /// Typed drop-down list tables.
    /// </summary>
    public class DropDownLists
    {
        /// <summary>
        /// Field investigators (Field_Investigator).
        /// </summary>
        public class Field_InvestigatorDataTable : DataTable
        {
            public Field_InvestigatorDataTable() : base("Field_Investigator")
            {
            }
        }
    }
}
