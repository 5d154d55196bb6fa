using System.Data;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The drop-down lists of the control panels: statuses, vehicle types, financial products and
    /// the users of a company.
    /// </summary>
    public class ProposalControlPanelDDLPO : PersistenceObject
    {
        public void ReadAllRequestStatus(DataSet ds, IDbTransaction tx = null)
        {
            Fill(ds, "RequestStatus", "select request_status_code, application_status_code, description, description_local from status_codes order by description");
        }

        public void ReadAllVehicleTypes(DataSet ds, IDbTransaction tx = null)
        {
            Fill(ds, "VehicleType", "select distinct vehicle_type_cde, vehicle_type_dsc from asset_lookup where vehicle_type_cde is not null order by vehicle_type_dsc");
        }

        public void ReadAllProductType(DataSet ds, IDbTransaction tx = null)
        {
            Fill(ds, "ProductType", "select financial_product_id, financial_product_dsc from financial_product order by financial_product_dsc");
        }

        /// <summary>
        /// The users of the user's company.
        /// </summary>
        public void ReadAllUserName(DataSet ds, IDbTransaction tx, string userId)
        {
            Fill(ds, "UserName", "select workflow_login_nme, user_nme from capallusername where wf_login_nme = @p0 order by workflow_login_nme", userId);
        }
    }
}
