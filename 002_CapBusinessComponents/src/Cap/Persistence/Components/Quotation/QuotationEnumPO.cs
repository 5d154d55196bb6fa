using System.Data;

namespace Cap.Persistence.Components.Quotation
{
    /// <summary>
    /// The enum lists of the quotation screen (QUOTATION_ENUM), one row per type and code.
    /// </summary>
    public class QuotationEnumPO : PersistenceObject
    {
        public void GetAllEnum(DataSet ds)
        {
            Fill(ds, "QuotationEnum", "select enum_typ, enum_cde, enum_dsc from quotation_enum order by enum_typ, enum_cde");
        }
    }
}
