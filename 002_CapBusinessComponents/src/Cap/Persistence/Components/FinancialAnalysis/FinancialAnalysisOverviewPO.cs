using System.Data;

namespace Cap.Persistence.Components.FinancialAnalysis
{
    /// <summary>
    /// The overview of a financial analysis: the applicants, the asset and the phone-verification
    /// and field-investigation comments.
    /// </summary>
    public class FinancialAnalysisOverviewPO : PersistenceObject
    {
        /// <summary>
        /// Each applicant with its type, role, name and ID or registration number.
        /// </summary>
        public DataTable ReadFAIndividualCompanyAppInfo(string applicationNumber, IDbTransaction tx)
        {
            return Table("select t.identification_code, t.applicant_type, t.main_applicant, t.guarantor_type, coalesce(nullif(trim(concat(d.first_name_eng, ' ', d.last_name_eng)), ''), c.company_name_eng) as applicant_nme,"
                + " coalesce(d.id_card_nbr, c.regestration_no) as id_nbr from applicant_type t left join applicant_detail d on d.application_number = t.application_number and d.identification_code = t.identification_code"
                + " left join company_detail c on c.application_number = t.application_number and c.identification_code = t.identification_code where t.application_number = @p0 order by t.identification_code", applicationNumber);
        }

        /// <summary>
        /// The vehicle and the financed amount.
        /// </summary>
        public DataTable ReadFA_AssetInfo(string applicationNumber, IDbTransaction tx)
        {
            return Table("select v.asset_make_cde, v.asset_model_cde, c.financed_amount from vehicle_detail v left join contract_detail c on c.application_number = v.application_number and c.identification_code = v.identification_code where v.application_number = @p0", applicationNumber);
        }

        /// <summary>
        /// The comments history of types PV and FI, oldest first.
        /// </summary>
        public DataTable ReadFA_PVFIComments(string applicationNumber, IDbTransaction tx)
        {
            return Table("select * from fa_comments_history where application_number = @p0 and comment_type in ('PV', 'FI') order by comment_id", applicationNumber);
        }

        private static DataTable Table(string sql, string applicationNumber)
        {
            DataSet ds = new DataSet();
            Fill(ds, "Overview", sql, applicationNumber);
            return ds.Tables[0];
        }
    }
}
