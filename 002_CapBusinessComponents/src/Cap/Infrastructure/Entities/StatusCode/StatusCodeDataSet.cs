using System;
using System.Data;

namespace Cap.Infrastructure.Entities.StatusCode
{
    /// <summary>
    /// The status-code catalogue: its one table "StatusCodes" pairs each request status code with
    /// its application status code.
    /// </summary>
    [Serializable]
    public class StatusCodeDataSet : BusinessEntity
    {
        public StatusCodeDataSet()
        {
            DataTable table = ds.Tables.Add("StatusCodes");
            foreach (string column in new[] { "REQUEST_STATUS_CODE", "APPLICATION_STATUS_CODE", "DESCRIPTION", "DESCRIPTION_LOCAL", "COLOR", "STATUS_CODE_TYPE" })
            {
                table.Columns.Add(column, typeof(string));
            }
        }

        public DataTable StatusCodes
        {
            get { return ds.Tables["StatusCodes"]; }
        }
    }
}
