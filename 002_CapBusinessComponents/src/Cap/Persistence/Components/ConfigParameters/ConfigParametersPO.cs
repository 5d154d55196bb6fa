using System;
using System.Data;

namespace Cap.Persistence.Components.ConfigParameters
{
    /// <summary>
    /// Configuration values (CONFIG_PARAMETERS) and the rate and rental charts.
    /// </summary>
    public class ConfigParametersPO : PersistenceObject
    {
        /// <summary>
        /// The net financed amount of the application: the financed amounts of its contracts.
        /// </summary>
        public decimal GetNFA(ref string applicationNumber, IDbTransaction tx)
        {
            return Convert.ToDecimal(Scalar("select coalesce(sum(financed_amount), 0) from contract_detail where application_number = @p0", applicationNumber));
        }

        /// <summary>
        /// The work time stored for the application so far; 0 when none is stored.
        /// </summary>
        public long GetWorkTime(string applicationNumber, IDbTransaction tx)
        {
            return Convert.ToInt64(Scalar("select work_time from application where application_number = @p0", applicationNumber));
        }

        /// <summary>
        /// The VAT percentage (parameter VAT_PCT).
        /// </summary>
        public void GetVATPct(ref decimal vatPct)
        {
            vatPct = Convert.ToDecimal(Scalar("select cast(parameter_value as numeric) from config_parameters where parameter_nme = 'VAT_PCT'"));
        }

        /// <summary>
        /// The current benchmark (PBOC) rate for a term of that many months; the rate keeps its
        /// value when no band holds the term.
        /// </summary>
        public void GetPBOCRate(int terms, ref decimal rate, IDbTransaction tx)
        {
            object value = Scalar("select pboc_rte from pboc_benchmark_rate where @p0 between min_terms and max_terms", terms);
            if (value != null)
            {
                rate = Convert.ToDecimal(value);
            }
        }

        /// <summary>
        /// The structured-rental charts of a financial product for a number of terms.
        /// </summary>
        public void GetRentalCharts(int prodId, int terms, DataSet ds)
        {
            Fill(ds, "RENTAL_CHART", "select chart_id, chart_dsc from rental_chart where financial_product_id = @p0 and terms = @p1 order by chart_id", prodId, terms);
        }

        /// <summary>
        /// The steps of a chart in order: startTerm, endTerm, pct, zStartTerm, zEndTerm.
        /// </summary>
        public void GetRentalChartDetails(int chartId, DataSet ds)
        {
            Fill(ds, "RENTAL_CHART_DETAIL", "select startterm, endterm, pct, zstartterm, zendterm from rental_chart_detail where chart_id = @p0 order by step_no", chartId);
        }
    }
}
