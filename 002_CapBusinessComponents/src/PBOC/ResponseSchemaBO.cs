using System;
using Cap.Persistence.Components.PBOC;
using System.Data;

namespace Cap.Business.Components.PBOC
{
	public class ResponseSchemaBO
	{
        private ResponseSchemaPO PO = new ResponseSchemaPO();

		public ResponseSchemaBO()
		{

		}

	    /// <summary>
	    /// Each table goes to a procedure named from its table name, e.g. table
	    /// "PersonalInfoSegmentDetail" becomes "CAP_PersonalInfoSegmentD" + "Insert". Names that
	    /// share their first 20 characters map to the same procedure.
	    /// </summary>
	    public bool DumpResponse(DataSet dsResponse)
	    {
	        try
	        {
	            // A failure stops the loop; tables already inserted stay, and the result is false.
	            foreach (DataTable dt in dsResponse.Tables)
	            {
	                PO.Insert(dt, "CAP_" + TruncateTableName(dt.TableName, 20) + "Insert");
	            }
	        }
	        catch (Exception)
	        {
	            return false;
            }
            return true;
	    }

        public string TruncateTableName(string value, int maxLength)
        {
            // A null or empty name is returned as is, so an empty name gives "CAP_Insert".
            if (string.IsNullOrEmpty(value)) return value;
            return value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }


	}
}
