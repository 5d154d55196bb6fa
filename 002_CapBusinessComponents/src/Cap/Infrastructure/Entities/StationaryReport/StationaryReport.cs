using System;

namespace Cap.Infrastructure.Entities.StationaryReport
{
    /// <summary>
    /// Stationery template metadata and the data that fills it, one DataSource table per read
    /// ("ReportTemplate", "TemplateTables", "TemplateColumns", "ColumnValue", ...).
    /// </summary>
    [Serializable]
    public class StationaryReport : BusinessEntity
    {
    }
}
