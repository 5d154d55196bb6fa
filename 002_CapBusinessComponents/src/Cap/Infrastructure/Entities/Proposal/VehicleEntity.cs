using System;
using System.Data;
using Cap.Infrastructure.Entities.TypedDataSets.Proposal;

namespace Cap.Infrastructure.Entities.Proposal
{
    /// <summary>
    /// The assets of an application (VEHICLE_DETAIL) with their contracts and rental schedules.
    /// </summary>
    [Serializable]
    public class VehicleEntity : BusinessEntity
    {
        public VehicleEntity() : this(new DataSet())
        {
        }

        /// <summary>
        /// Adds the tables to the given DataSet, the DataSource of the parent entity.
        /// </summary>
        public VehicleEntity(DataSet dataSource)
        {
            ds = dataSource;
            DataTable vehicle = ds.Tables.Add("VEHICLE_DETAIL");
            vehicle.Columns.Add("APPLICATION_NUMBER", typeof(string));
            vehicle.Columns.Add("IDENTIFICATION_CODE", typeof(decimal));
            ds.Tables.Add(new CONTRACT_DETAILDataTable());
            ds.Tables.Add(new PMS_RENTAL_DETAILDataTable());
        }

        public CONTRACT_DETAILDataTable ContractDetail
        {
            get { return (CONTRACT_DETAILDataTable)ds.Tables["CONTRACT_DETAIL"]; }
        }

        public PMS_RENTAL_DETAILDataTable PMSRentalDetail
        {
            get { return (PMS_RENTAL_DETAILDataTable)ds.Tables["PMS_RENTAL_DETAIL"]; }
        }
    }
}
