using System;
using System.Data;

namespace Cap.Persistence.Components.Reports
{
    /// <summary>
    /// Dashboard counts and charts over a period (dates inclusive), the point-score report and the
    /// print data of an application. Status codes are the application codes of StatusCodeEntity.
    /// </summary>
    public class ReportsPO : PersistenceObject
    {
        /// <summary>
        /// Applications of company @p2 entered from @p3 to @p4: role type 1 (a dealer's sales
        /// user) sees only user @p0's own, any other role all of them.
        /// </summary>
        private const string RoleScope = " where a.company_id = @p2 and (@p1 <> 1 or a.user_name = @p0) and a.inserted_dte::date between @p3::date and @p4::date";

        public void QuotationCount(string userName, DateTime fromDate, DateTime toDate, ref DataSet ds)
        {
            Fill(ds, "QuotationCount", "select count(*) as total_quotation, count(application_number) as converted from quotation_header where user_name = @p0 and quot_date::date between @p1::date and @p2::date",
                userName, fromDate, toDate);
        }

        /// <summary>
        /// Approved counts Approved, Approved with Condition and Approved with Amendments; Payout
        /// is Disbursed and EarlyPayout Disbursed 3rd. An empty make counts every make.
        /// </summary>
        public void ApplicationCount(string userName, int roleType, int companyId, string makeId, DateTime fromDate, DateTime toDate, ref DataSet ds)
        {
            Fill(ds, "ApplicationCount", "select count(*) filter (where a.status_code = '08') as pending, count(*) filter (where a.status_code in ('01', '03', '54')) as approved, count(*) filter (where a.status_code = '02') as declined, count(*) filter (where a.status_code = '14') as draft, count(*) filter (where a.status_code = '84') as revised, count(*) filter (where a.status_code = '35') as payout, count(*) filter (where a.status_code = '36') as earlypayout from application a left join vehicle_detail v on v.application_number = a.application_number and v.identification_code = 1"
                + RoleScope + " and coalesce(@p5, '') in ('', v.asset_make_cde)", userName, roleType, companyId, fromDate, toDate, makeId);
        }

        /// <summary>
        /// The user's own applications in the company.
        /// </summary>
        public void ApplicationCount(string userName, int companyId, DateTime fromDate, DateTime toDate, ref DataSet ds)
        {
            ApplicationCount(userName, 1, companyId, "", fromDate, toDate, ref ds);
        }

        /// <summary>
        /// Average hours from entry to credit decision of the user's decided applications in the
        /// company.
        /// </summary>
        public void AverageTurnAroundTime(string userName, int companyId, DateTime fromDate, DateTime toDate, DataSet ds)
        {
            Fill(ds, "TurnAroundTime", "select round(avg(extract(epoch from decision_dte - inserted_dte) / 3600), 2) as turnaround_hours from application where user_name = @p0 and company_id = @p1 and decision_dte is not null and inserted_dte::date between @p2::date and @p3::date",
                userName, companyId, fromDate, toDate);
        }

        public void TopSellingAssets(string userName, int roleType, int companyId, DateTime fromDate, DateTime toDate, int totalRow, DataSet ds)
        {
            Fill(ds, "TopSellingAssets", "select v.asset_make_cde, v.asset_model_cde, count(*) as total from application a join vehicle_detail v on v.application_number = a.application_number"
                + RoleScope + " group by v.asset_make_cde, v.asset_model_cde order by total desc, 1, 2 limit @p5", userName, roleType, companyId, fromDate, toDate, totalRow);
        }

        public void TopFinancialProduct(string userName, int roleType, int companyId, DateTime fromDate, DateTime toDate, int totalRow, DataSet ds)
        {
            Fill(ds, "TopFinancialProduct", "select f.financial_product_id, f.financial_product_dsc, count(*) as total from application a join contract_detail c on c.application_number = a.application_number join financial_product f on f.financial_product_id = c.product_type"
                + RoleScope + " group by f.financial_product_id, f.financial_product_dsc order by total desc, 1 limit @p5", userName, roleType, companyId, fromDate, toDate, totalRow);
        }

        /// <summary>
        /// The decisions of each model type in one point-score run. The report type and the
        /// user's authorization do not change what is read.
        /// </summary>
        public DataSet ReadPointScoreData(string applicationNumber, int seqNo, string reportType, IDbTransaction tx, bool isAuthorizedUser)
        {
            DataSet ds = new DataSet();
            Fill(ds, "PointScore", "select model_type as modeltype, auto_approve as autoapprove, br_status as brstatus, ir_status as irstatus from point_score where application_number = @p0 and seq_no = @p1 order by model_type",
                applicationNumber, seqNo);
            return ds;
        }

        /// <summary>
        /// The application with its dealer, asset and financial product.
        /// </summary>
        public void GetApplicationPrintingData(string applicationNumber, DataSet ds)
        {
            Fill(ds, "PrintingData", "select a.application_number, a.status_code, a.user_name, a.inserted_dte, b.business_partner_nme, v.asset_make_cde, v.asset_model_cde, f.financial_product_dsc from application a left join business_partner b on b.business_partner_id = a.business_partner_id left join vehicle_detail v on v.application_number = a.application_number and v.identification_code = 1 left join contract_detail c on c.application_number = a.application_number and c.identification_code = 1 left join financial_product f on f.financial_product_id = c.product_type where a.application_number = @p0",
                applicationNumber);
        }
    }
}
