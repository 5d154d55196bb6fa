/*
 * Business-layer front for report template data. Each Read method passes its arguments and the
 * caller's StationaryReport entity to the StatioinaryReportPO held in PO, which fills
 * entity.DataSource, so results come back through the entity rather than a return value. Failures
 * are handed to ExceptionHandler under BusinessPolicy. The PO is made in the constructor and
 * released only by an explicit Dispose, after which PO is null and each call fails inside its try.
 */
using System;
using System.Data;
using Cap.Exceptions;
using Cap.Infrastructure.Entities;
using Cap.Persistence.Components.StationaryReport;
using Cap.Infrastructure.Entities.StationaryReport;

namespace Cap.Business.Components.StationaryReport
{
	using StationaryReport = Cap.Infrastructure.Entities.StationaryReport.StationaryReport;

	/// <summary>
	/// Every method reads entity.DataSource inside its try, so a null entity fails there and goes
	/// to the handler instead of reaching the persistence layer.
	/// </summary>
	public class StationaryReportBO : BusinessObject, IDisposable 
	{
		public StationaryReportBO() : base()
		{
			PO = new StatioinaryReportPO();
		}
		public void ReadReportTemplate(int templateID,string assetMakeCode,string cityCode,StationaryReport entity)
		{
			try
			{
				((StatioinaryReportPO)PO).ReadReportTemplate(templateID,assetMakeCode,cityCode,entity.DataSource);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
		}
		public void ReadTemplateTables(int templateID,StationaryReport entity)
		{
			try
			{
				((StatioinaryReportPO)PO).ReadTemplateTable(templateID,entity.DataSource);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
		}
		public void ReadTemplateColumns(int templateID,StationaryReport entity)
		{
			try
			{
				((StatioinaryReportPO)PO).ReadTemplateColumns(templateID,entity.DataSource);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
		}

		public void ReadTemplateTableWhereClause(int templateID,StationaryReport entity)
		{
			try
			{
				((StatioinaryReportPO)PO).ReadTemplateTableWhereClause(templateID,entity.DataSource);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
		}
		public void ReadTableColumns(string tableName,string columnName,string primaryKey,StationaryReport entity)
		{
			try
			{
				((StatioinaryReportPO)PO).ReadTableColumns(tableName,columnName,primaryKey,entity.DataSource);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
		}
		public void ReadDocumentType(string documentCode,string assetMakeCode,string cityCode,StationaryReport entity)
		{
			try
			{
				((StatioinaryReportPO)PO).ReadDocumentType(documentCode,assetMakeCode,cityCode,entity.DataSource);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
		}
		/// <summary>
		/// The query text reaches the persistence layer exactly as given; this method does not
		/// build or change it.
		/// </summary>
		public void ReadColumnValue(string query,StationaryReport entity)
		{
			try
			{
				((StatioinaryReportPO)PO).ReadColumnValue(query,entity.DataSource);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
		}
		public void ReadBusinessPartner(string loginName, StationaryReport entity)
		{
			try
			{
				((StatioinaryReportPO)PO).ReadBusinessPartner(loginName, entity.DataSource);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
		}
		public void ReadDesignation(string loginName,StationaryReport entity)
		{
			try
			{
				((StatioinaryReportPO)PO).ReadDesignation(loginName, entity.DataSource);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
		}
		/// <summary>
		/// Like ReadColumnValue, takes the query text as given and fills the entity with its
		/// result.
		/// </summary>
		public void ReadGuarantors(string query,StationaryReport entity)
		{
			try
			{
				((StatioinaryReportPO)PO).ReadGuarantors(query,entity.DataSource);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
		}

		public void ReadTemplateColumnTypes(int templateId,StationaryReport entity)
		{
			try
			{
				((StatioinaryReportPO)PO).ReadTemplateColumnTypes(templateId,entity.DataSource);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
		}
        /// <summary>
        /// Returns null when the persistence call fails and the handler returns; the connection
        /// comes from the PO, and nothing in this class closes it, so the caller holds it.
        /// </summary>
        public IDbConnection GetReportDBConnection()
        {
            IDbConnection conn = null;
            try
            {
                conn = ((StatioinaryReportPO)PO).GetReportDBConnection();   
            }
            catch (Exception ex)
			{
				ExceptionHandler.HandleException(ex, "BusinessPolicy");
			}
            return conn;
        }

		#region Dispose Methods 

		/// <summary>
		/// Dispose(false) releases nothing, so the PO is freed only by an explicit Dispose.
		/// </summary>
		~StationaryReportBO()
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
				((StatioinaryReportPO)PO).Dispose(); 
				PO = null;
			}
		}

		#endregion
	}
}
