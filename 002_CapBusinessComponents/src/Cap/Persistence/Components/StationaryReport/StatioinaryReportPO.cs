using System.Data;

namespace Cap.Persistence.Components.StationaryReport
{
    /// <summary>
    /// Stationery templates (STATIONARY_TEMPLATE, its tables and columns) and the data they print.
    /// </summary>
    public class StatioinaryReportPO : PersistenceObject
    {
        public void ReadReportTemplate(int templateID, string assetMakeCode, string cityCode, DataSet ds)
        {
            Fill(ds, "ReportTemplate", "select * from stationary_template where template_id = @p0 and asset_make_cde = @p1 and city_cde = @p2", templateID, assetMakeCode, cityCode);
        }

        public void ReadTemplateTable(int templateID, DataSet ds)
        {
            Fill(ds, "TemplateTables", "select table_nme from stationary_template_table where template_id = @p0 order by table_nme", templateID);
        }

        public void ReadTemplateColumns(int templateID, DataSet ds)
        {
            Fill(ds, "TemplateColumns", "select column_id, table_nme, column_nme from stationary_template_column where template_id = @p0 order by column_id", templateID);
        }

        public void ReadTemplateTableWhereClause(int templateID, DataSet ds)
        {
            Fill(ds, "TemplateWhereClause", "select table_nme, where_clause_txt from stationary_template_table where template_id = @p0 order by table_nme", templateID);
        }

        public void ReadTemplateColumnTypes(int templateID, DataSet ds)
        {
            Fill(ds, "TemplateColumnTypes", "select column_id, column_type from stationary_template_column where template_id = @p0 order by column_id", templateID);
        }

        /// <summary>
        /// The key and the named column of every row of a table; the names go into the SQL as given.
        /// </summary>
        public void ReadTableColumns(string tableName, string columnName, string primaryKey, DataSet ds)
        {
            Fill(ds, "TableColumns", "select " + primaryKey + ", " + columnName + " from " + tableName + " order by " + primaryKey);
        }

        public void ReadDocumentType(string documentCode, string assetMakeCode, string cityCode, DataSet ds)
        {
            Fill(ds, "DocumentType", "select template_id, document_type from stationary_template where document_cde = @p0 and asset_make_cde = @p1 and city_cde = @p2", documentCode, assetMakeCode, cityCode);
        }

        /// <summary>
        /// Runs the template's query text as given.
        /// </summary>
        public void ReadColumnValue(string query, DataSet ds)
        {
            Fill(ds, "ColumnValue", query);
        }

        public void ReadBusinessPartner(string loginName, DataSet ds)
        {
            Fill(ds, "BusinessPartner", "select business_partner_id, business_partner_nme from dealerlookup where workflow_login_nme = @p0 order by business_partner_id", loginName);
        }

        public void ReadDesignation(string loginName, DataSet ds)
        {
            Fill(ds, "Designation", "select designation_nme from bp_sys_user where workflow_login_nme = @p0", loginName);
        }

        /// <summary>
        /// Runs the template's guarantor query text as given.
        /// </summary>
        public void ReadGuarantors(string query, DataSet ds)
        {
            Fill(ds, "Guarantors", query);
        }

        /// <summary>
        /// An open connection to the "Cap" database; the caller closes it.
        /// </summary>
        public IDbConnection GetReportDBConnection()
        {
            return Open();
        }
    }
}
