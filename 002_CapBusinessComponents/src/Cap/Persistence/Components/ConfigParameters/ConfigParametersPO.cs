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
        /// The configured NFA amount (parameter NFA_AMOUNT); 0 when none is set.
        /// </summary>
        public decimal GetNFA(ref string applicationNumber, IDbTransaction tx)
        {
            return Convert.ToDecimal(Scalar("select cast(parameter_value as numeric) from config_parameters where parameter_nme = 'NFA_AMOUNT'"));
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
    }
}
