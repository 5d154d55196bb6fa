/*
 * Loads the vehicle rows of one application into the DataSet, sorted by identification code.
 */
using System.Data;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The assets of an application (VEHICLE_DETAIL).
    /// </summary>
    public class ProposalVehiclePO : PersistenceObject
    {
        public override void Read(string applicationNumber, DataSet ds)
        {
            // The application number is bound to @p0 rather than spliced into the SQL text.
            Fill(ds, "VEHICLE_DETAIL", "select * from vehicle_detail where application_number = @p0 order by identification_code", applicationNumber);
        }
    }
}
