using System;
using System.Data;

namespace Cap.Persistence.Components.PBOC
{
    /// <summary>
    /// The PBOC data of an application's applicants, what its PBOC query needs and holds, and its
    /// rescore request.
    /// </summary>
    public class PBOCPO : PersistenceObject
    {
        public void Read(string applicationNumber, DataSet ds, IDbTransaction transaction)
        {
            Fill(ds, "PBOC", "select * from pboc where application_number = @p0 order by identification_code", applicationNumber);
        }

        public void Insert(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            Save(ds, "PBOC", DataViewRowState.Added);
        }

        public void Update(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            Save(ds, "PBOC", DataViewRowState.ModifiedCurrent);
        }

        /// <summary>
        /// Marks the application as waiting for a rescore ("P").
        /// </summary>
        public void CAPPRescore_RequestUpdate(string applicationNumber, IDbTransaction transaction)
        {
            Execute("update application set rescore_status = 'P' where application_number = @p0", applicationNumber);
        }

        /// <summary>
        /// The application's rescore status, or "" when no rescore was requested.
        /// </summary>
        public string CAPPRescore_GetStatus(string applicationNumber, IDbTransaction transaction)
        {
            return Convert.ToString(Scalar("select rescore_status from application where application_number = @p0", applicationNumber));
        }

        /// <summary>
        /// The applicants whose PBOC report the query asks for.
        /// </summary>
        public void GETPBOC_PREREQUISITES(string applicationNumber, DataSet ds, IDbTransaction transaction)
        {
            Fill(ds, "PBOC_PREREQUISITES", "select t.identification_code, t.applicant_type, d.first_name_eng, d.last_name_eng from applicant_type t left join applicant_detail d on d.application_number = t.application_number and d.identification_code = t.identification_code where t.application_number = @p0 order by t.identification_code", applicationNumber);
        }

        /// <summary>
        /// The application's PBOC requests and responses.
        /// </summary>
        public void GETPBOC_Query(string applicationNumber, DataSet ds, IDbTransaction transaction)
        {
            Fill(ds, "PBOC_REQUEST", "select * from pboc_request where application_number = @p0 order by seq_no", applicationNumber);
            Fill(ds, "PBOC_RESPONSE", "select * from pboc_response where application_number = @p0 order by seq_no", applicationNumber);
        }
    }
}
