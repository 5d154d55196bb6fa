/*
 * Business-layer report reader that passes requests to ReportsPO and shapes what comes back. The
 * count methods each make their own ReportsPO, fill a DataSet and copy named columns into the
 * caller's ref counters. The dashboard and printing methods let the persistence call fill an
 * entity's DataSource and return that entity. ReadPointScoreData runs the point-score result
 * through setModelDecision before returning it, so rows without a decision get one. Failures are
 * handed to ExceptionHandler with a policy name, and the ReportsPO made in the constructor is
 * released only by an explicit Dispose.
 */
using System;
using System.Data;
using Cap.Infrastructure.Entities;
using Cap.Persistence.Components.Reports;
using Cap.Exceptions;
using Cap.Infrastructure.Entities.Reports;
using Cap.Infrastructure.Entities.Dashboard;
namespace Cap.Business.Components.Reports
{
	/// <summary>
	/// Holds a ReportsPO in the inherited PO field from construction until Dispose; the count
	/// methods do not use it and make their own.
	/// </summary>
	public class ReportsBO : BusinessObject, IDisposable 
	{
		public ReportsBO() : base()
		{
			PO = new ReportsPO();
		}

		/// <summary>
		/// Copies Total_Quotation and Converted from the result rows into the ref values, reading
		/// NULL as 0. Every row of every table overwrites both, so the last row read wins, and with
		/// no rows the values keep what the caller passed in.
		/// </summary>
		public void QuotationCount(string userName, DateTime fromDate, DateTime toDate, ref int Total_Quotation, ref int Converted)
		{
			Cap.Persistence.Components.Reports.ReportsPO reportsPo = new ReportsPO();
			DataSet ds = new DataSet();
			reportsPo.QuotationCount(userName, fromDate, toDate, ref ds);
			foreach (DataTable resultsDataTable in ds.Tables)
			{
				foreach (DataRow rowItem in resultsDataTable.Rows)
				{
					if(!rowItem.IsNull("Total_Quotation"))
					{
						Total_Quotation = Convert.ToInt32(rowItem["Total_Quotation"]);
					}
					else
					{
						Total_Quotation = 0;
					}
					if(!rowItem.IsNull("Converted"))
					{
						Converted = Convert.ToInt32(rowItem["Converted"]);	
					}
					else
					{
						Converted = 0;
					}

			
				}
			}
			// Only the local ReportsPO made above is released here; the shared PO stays open.
			if(reportsPo!=null)
			{
				reportsPo.Dispose(); 
				reportsPo = null;
			}
		}

		/// <summary>
		/// Same pattern as QuotationCount for seven status counts, with role type and make id
		/// passed only to the persistence query. Each column is looked up by name, so a result set
		/// lacking one of these columns fails at that read.
		/// </summary>
		public void ApplicationCount(string userName, int RoleType,int companyId, string makeId,DateTime fromDate, DateTime toDate, ref int approved, ref int declined, ref int pending, ref int draft, ref int revised, ref int payout, ref int earlypayout)
		{
			Cap.Persistence.Components.Reports.ReportsPO reportsPo = new ReportsPO();
			DataSet ds = new DataSet();
			reportsPo.ApplicationCount(userName,RoleType, companyId, makeId,fromDate, toDate, ref ds);
			foreach (DataTable resultsDataTable in ds.Tables)
			{
				foreach (DataRow rowItem in resultsDataTable.Rows)
				{
                    if (!rowItem.IsNull("Pending"))
                    {
                        pending = Convert.ToInt32(rowItem["Pending"]);
                    }
                    else
                    {
                        pending = 0;
                    }
                    if (!rowItem.IsNull("Approved"))
                    {
                        approved = Convert.ToInt32(rowItem["Approved"]);
                    }
                    else
                    {
                        approved = 0;
                    }
                   
                    if (!rowItem.IsNull("Declined"))
                    {
                        declined = Convert.ToInt32(rowItem["Declined"]);
                    }
                    else
                    {
                        declined = 0;
                    }
                    if (!rowItem.IsNull("Draft"))
                    {
                        draft = Convert.ToInt32(rowItem["Draft"]);
                    }
                    else
                    {
                        draft = 0;
                    }
                    if (!rowItem.IsNull("Revised"))
                    {
                        revised = Convert.ToInt32(rowItem["Revised"]);
                    }
                    else
                    {
                        revised = 0;
                    }
                    if (!rowItem.IsNull("Payout"))
                    {
                        payout = Convert.ToInt32(rowItem["Payout"]);
                    }
                    else
                    {
                        payout = 0;
                    }
                    if (!rowItem.IsNull("EarlyPayout"))
                    {
                        earlypayout = Convert.ToInt32(rowItem["EarlyPayout"]);
                    }
                    else
                    {
                        earlypayout = 0;
                    }
				}
			}
			if(reportsPo!=null)
			{
				reportsPo.Dispose(); 
				reportsPo = null;
			}
		}
		
		/// <summary>
		/// Reads the point-score DataSet through the shared PO, passing null as the fourth
		/// argument, then fills missing decisions in its PointScore table before returning it. If
		/// the handler returns after a failure, the result is null.
		/// </summary>
		public DataSet ReadPointScoreData(string application_number, int seqno, string report_type, bool isAuthorizedUser, bool IsLocalCulture = false)
		{
			try
			{
				var point = ((ReportsPO)PO).ReadPointScoreData(application_number,seqno, report_type, null, isAuthorizedUser);
                
                setModelDecision(point.Tables["PointScore"]);
				return point;
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
			return null;
		}
		
		/// <summary>
		/// Lets the persistence layer fill the new entity's DataSource for the application number;
		/// the entity is returned even when filling failed and the handler returned, so callers may
		/// see empty tables.
		/// </summary>
		public ReportsEntity GetApplicationPrintingData(string App_No)
		{
			var entity = new ReportsEntity();

			try
			{
				((ReportsPO)PO).GetApplicationPrintingData(App_No, entity.DataSource);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}

			return entity;
		}

		/// <summary>
		/// Fills AutoApprove, BRStatus and IRStatus on rows that have no decision. First each row
		/// with a non-empty AutoApprove copies its three statuses to rows of the same ModelType
		/// whose AutoApprove is NULL; then every row still NULL is set to D. The order matters:
		/// defaulting first would leave no NULL rows to copy into.
		/// </summary>
		private void setModelDecision(DataTable dt)
		{
			try
			{
                
				// A NULL AutoApprove does not satisfy <> '', so only rows carrying a value are
				// chosen as sources.
				DataRow[] decidedRows = dt.Select("AutoApprove <> ''");
				foreach(var decidedRow in decidedRows)
				{
					// ModelType is inserted into the filter without quotes. When several decided
					// rows share a ModelType, the first one selected fills the gaps, as the later
					// ones find no NULL rows left.
					DataRow[] typeUndecidedRows = dt.Select("ModelType = "+ decidedRow["ModelType"].ToString() +" AND AutoApprove IS NULL");
					foreach(var undecidedRow in typeUndecidedRows)
					{
						undecidedRow["AutoApprove"] = decidedRow["AutoApprove"];
						undecidedRow["BRStatus"] = decidedRow["BRStatus"];
						undecidedRow["IRStatus"] = decidedRow["IRStatus"];
					}
				}

				// Example: rows (type 1, A), (type 1, NULL), (type 2, NULL) become (1, A), (1, A)
				// in the first pass and (2, D) here.
				DataRow[] undecidedRows = dt.Select("AutoApprove IS NULL");
				foreach(var undecidedRow in undecidedRows)
				{
					undecidedRow["AutoApprove"] = "D";
					undecidedRow["BRStatus"] = "D";
					undecidedRow["IRStatus"] = "D";
				}
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "UIPolicy");
			}
		}

		/// <summary>
		/// Builds a display table from point-score rows: for each distinct MODELTYPE it keeps the
		/// applied rules, for type 1 only those whose EXESCORE equals MIN_SCORE, then adds a
		/// placeholder row for each model in MODEL_NAMES that kept nothing, and sorts by model
		/// order.
		/// </summary>
		private DataTable FormatReport(DataTable dt, bool IsLocalCulture)
		{
			DataTable customReport = new DataTable();
			customReport.TableName = "PointScore";
			try
			{
				string previousID = string.Empty;
			
				// Clone copies dt's schema and table name with no rows, replacing the table made
				// above.
				customReport = dt.Clone();
				DataTable modelTypes = dt.DefaultView.ToTable(true, "MODELTYPE");

				foreach(DataRow item in modelTypes.Rows)
				{
					// previousID starts afresh for each model type, so a RULEID that ended the
					// previous type is still taken under this one.
					previousID = string.Empty;
					foreach(DataRow rowItem in dt.Select("MODELTYPE ='" + item["MODELTYPE"].ToString() + "'"))
					{
						// Rows are walked in order and a rule is expanded only when its RULEID
						// differs from the row before, so a run of consecutive rows sharing a
						// RULEID is handled once.
						if(previousID != rowItem["RULEID"].ToString())
						{
							previousID = rowItem["RULEID"].ToString();
							foreach(DataRow ruleRow in dt.Select("MODELTYPE ='" + item["MODELTYPE"].ToString() + "' and RULEID ='" + previousID + "'"))
							{
								if(item["MODELTYPE"].ToString() == "1")
								{
									if(ruleRow["RULEAPPLIED"].ToString() == "1" && Convert.ToInt16(ruleRow["EXESCORE"]) == Convert.ToInt16(ruleRow["MIN_SCORE"]))
									{
										customReport.Rows.Add(ruleRow.ItemArray);
									}
								}
								else
								{
									if(ruleRow["RULEAPPLIED"].ToString() == "1")
									{
										customReport.Rows.Add(ruleRow.ItemArray);
									}
								}
							}
						}
					}
				}
			
				if(dt.Rows.Count > 0)
				{
					DataRow[] drs = dt.Select("");
				
					if(drs.Length > 0)
					{
						// MODEL_NAMES in the first row is a comma list of name:type pairs; for
						// example "A:1, B:3" gives name A for type 1 and name B for type 3.
						string[] rlTypes = drs[0]["MODEL_NAMES"].ToString().Split(',');
						foreach(string str in rlTypes)
						{
							string[] rl = str.Split(':');
						
							// A model with no kept rows gets one placeholder copied from the first
							// source row; MODELORDER maps type 3 to 1, type 1 to 2 and type 2 to
							// 3, and any other type keeps the copied order and comment.
							if(customReport.Select("MODELTYPE='" + rl[1].Trim() + "'").Length == 0)
							{
								DataRow placeholderRow = customReport.NewRow();
								placeholderRow.ItemArray = drs[0].ItemArray;
								if(rl[1].Trim().Equals("3"))
								{
									placeholderRow["MODELORDER"] = "1";
									if (IsLocalCulture)
								        placeholderRow["RULEINFOCOMMENTS"] = "无规则被应用";
									else
								        placeholderRow["RULEINFOCOMMENTS"] = "No Rule Applied";

								}
								else if (rl[1].Trim().Equals("1"))
								{
									placeholderRow["MODELORDER"] = "2";
									if (IsLocalCulture)
								        placeholderRow["RULEINFOCOMMENTS"] = "无最低分规则被应用";
									else
								        placeholderRow["RULEINFOCOMMENTS"] = "No rule with minimum score is applied.";

								}
								else if(rl[1].Trim().Equals("2"))
								{
									placeholderRow["MODELORDER"] = "3";
									if (IsLocalCulture)
								        placeholderRow["RULEINFOCOMMENTS"] = "无规则被应用";
									else
								        placeholderRow["RULEINFOCOMMENTS"] = "No Rule Applied";
								}
								placeholderRow["MODELTYPE"] = rl[1].Trim();
								placeholderRow["NAME"] = rl[0].Trim();
								placeholderRow["RULESETDESCRIPTION"] = "NA";
								placeholderRow["RULEINFOID"] = "NA";
								placeholderRow["RULEAPPLIED"] = "0";
								customReport.Rows.Add(placeholderRow);
							}
							
						}
					}
				    DataView dv = customReport.DefaultView;
				    // The sort places placeholders by the orders set above and kept rows by their
				    // own MODELORDER values; it runs only when dt had rows.
				    dv.Sort = "ModelOrder Asc";
				    customReport = dv.ToTable();
				}
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "UIPolicy");
			}
			return customReport;
		}
		
		
		/// <summary>
		/// Four-status overload without role type or make id, backed by a different persistence
		/// query; as in the others, the last row read sets the values.
		/// </summary>
		public void ApplicationCount(string userName, int companyId, DateTime fromDate, DateTime toDate, ref int approved, ref int declined, ref int pending, ref int draft)
		{
			Cap.Persistence.Components.Reports.ReportsPO reportsPo = new ReportsPO();
			DataSet ds = new DataSet();
			reportsPo.ApplicationCount(userName, companyId, fromDate, toDate, ref ds);
			foreach (DataTable resultsDataTable in ds.Tables)
			{
				foreach (DataRow rowItem in resultsDataTable.Rows)
				{
                    // As in the overload above, a NULL column reads as 0.
                    pending = rowItem.IsNull("Pending") ? 0 : Convert.ToInt32(rowItem["Pending"]);
                    approved = rowItem.IsNull("Approved") ? 0 : Convert.ToInt32(rowItem["Approved"]);
                    declined = rowItem.IsNull("Declined") ? 0 : Convert.ToInt32(rowItem["Declined"]);
                    draft = rowItem.IsNull("Draft") ? 0 : Convert.ToInt32(rowItem["Draft"]);
				}
			}
			if(reportsPo!=null)
			{
				reportsPo.Dispose(); 
				reportsPo = null;
			}
		}
		
	    /// <summary>
	    /// Dashboard readers fill the entity's DataSource through a fresh ReportsPO and return the
	    /// entity whether or not the fill succeeded.
	    /// </summary>
	    public DashboardEntity AverageTurnAroundTime(string userName, int companyId, DateTime fromDate, DateTime toDate)
        {
            var reportsPo = new ReportsPO();
            var dashboardEntity = new DashboardEntity();
            try
            {
                reportsPo.AverageTurnAroundTime(userName, companyId, fromDate, toDate, dashboardEntity.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return dashboardEntity;
        }

	    /// <summary>
	    /// totalRow goes to the persistence query unchanged along with the role type and date
	    /// range.
	    /// </summary>
	    public DashboardEntity TopSellingAssets(string userName, int RoleType,int companyId, DateTime fromDate, DateTime toDate, int totalRow)
        {
            var reportsPo = new ReportsPO();
            var dashboardEntity = new DashboardEntity();
            try
            {
                reportsPo.TopSellingAssets(userName, RoleType, companyId, fromDate, toDate, totalRow, dashboardEntity.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return dashboardEntity;
        }
	    
	    public DashboardEntity TopFinancialProduct(string userName, int RoleType,int companyId, DateTime fromDate, DateTime toDate, int totalRow)
        {
            var reportsPo = new ReportsPO();
            var dashboardEntity = new DashboardEntity();
            try
            {
                reportsPo.TopFinancialProduct(userName, RoleType, companyId, fromDate, toDate, totalRow, dashboardEntity.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return dashboardEntity;
        }
	    #region Dispose Methods 

		/// <summary>
		/// The finalizer path passes false, which releases nothing, so the PO is freed only by
		/// calling Dispose.
		/// </summary>
		~ReportsBO()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Clearing PO makes a repeated Dispose do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing && PO != null) 
			{
				((ReportsPO)PO).Dispose(); 
				PO = null;
			}
		}

		#endregion
	}
}
