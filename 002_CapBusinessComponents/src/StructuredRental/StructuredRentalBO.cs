/*
 * Reads rental chart data through a new ConfigParametersPO for each call, which fills a fresh
 * DataSet that is then returned; errors from the PO are not caught here and reach the caller.
 */
using System.Data;
using Cap.Persistence.Components.ConfigParameters;

namespace Cap.Business.Components.StructuredRental
{
	/// <summary>
	/// Summary description for StructuredRentalBO.
	/// </summary>
	public class StructuredRentalBO
	{
		public StructuredRentalBO()
		{
		
		}

		#region Methods
		/// <summary>
		/// Charts are chosen by product id and term; GetRentalChartDetails then reads one chart by
		/// id.
		/// </summary>
		public DataSet GetRentalCharts(int prodId,int terms)
		{
			DataSet objDS = new DataSet();
			ConfigParametersPO po = new ConfigParametersPO();
			po.GetRentalCharts(prodId,terms,objDS);
			return objDS;
		}

		public DataSet GetRentalChartDetails(int chartId)
		{
			DataSet objDS = new DataSet();
			ConfigParametersPO po = new ConfigParametersPO();
			po.GetRentalChartDetails(chartId,objDS);
			return objDS;
		}
		#endregion
	}
}
