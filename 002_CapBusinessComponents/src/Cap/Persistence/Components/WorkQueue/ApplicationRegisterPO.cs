using System.Data;
using Cap.Infrastructure.Entities.WorkQueue;

namespace Cap.Persistence.Components.WorkQueue
{
    /// <summary>
    /// The application register (view CAPPROPOSALCPLOOKUP) and the transfer of an application to
    /// the work queue.
    /// </summary>
    public class ApplicationRegisterPO : PersistenceObject
    {
        /// <summary>
        /// The applications put in over the days of the options, oldest first; the user rule is
        /// that of the proposal control panel.
        /// </summary>
        public DataTable ReadApplicationRegister(ApplicationRegisterSearchOpts options, bool isAuthorizedUser = true)
        {
            DataSet ds = new DataSet();
            Fill(ds, "ApplicationRegister", "select * from capproposalcplookup where inserted_dte::date between @p0::date and @p1::date and (@p2::varchar is null or status_code = @p2)"
                + " and (user_name = @p3 or (@p4 and @p3::varchar is null)) order by inserted_dte",
                options.FromDate, options.ToDate, options.StatusCode, options.UserName, isAuthorizedUser);
            return ds.Tables[0];
        }

        /// <summary>
        /// Puts an application that is not in the work queue yet into it, waiting for checking
        /// (93); the number of applications transferred.
        /// </summary>
        public int TransferToWQ(string applicationNumber)
        {
            return Execute("update application set status_code = '93' where application_number = @p0 and status_code not in ('93', '94', '95', '96')", applicationNumber);
        }
    }
}
