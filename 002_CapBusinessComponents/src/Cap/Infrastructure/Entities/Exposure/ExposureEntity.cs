using System;
using System.Data;

namespace Cap.Infrastructure.Entities.Exposure
{
    /// <summary>
    /// The findings of an exposure search: blacklist hits (APPLICANT_BLACKLIST), applications
    /// (CAPEXPOSURE) and contract-system contracts (CMSEXPOSURE) of the applicants. The tables
    /// have no primary key, since the searches add rows without their keys.
    /// </summary>
    [Serializable]
    public class ExposureEntity : BusinessEntity
    {
        public ExposureEntity() : this(new DataSet())
        {
        }

        /// <summary>
        /// Adds the tables to the given DataSet, the DataSource of the parent entity.
        /// </summary>
        public ExposureEntity(DataSet dataSource)
        {
            ds = dataSource;
            AddTable("APPLICANT_BLACKLIST", "SEARCH_MODULE_IND", "SEARCHED_BY").Columns.Add("BLACKLIST_ID", typeof(int));
            DataTable cap = AddTable("CAPEXPOSURE", "IS_EXPOSED_IND", "EXP_TYPE_IND", "FACILITY_TYPE_IND", "EXP_INACTIVE_IND", "APPLICATION_STATUS_CDE",
                "EXP_APPLICANT_ROLE_IND", "EXP_APPLICANT_TYPE_IND", "EXP_APPLICATION_NUMBER", "SYS_IDENTIFIED_IND", "IS_CONTINGENT_IND",
                "EXP_APPLICANT_CARD_ID", "EXP_APPLICANT_NAME", "ASSET_MAKE_CDE", "ASSET_BRAND_CDE", "ASSET_MODEL_CDE");
            cap.Columns.Add("NET_FINANCED_AMT", typeof(decimal));
            foreach (string column in new string[] { "BP_DEALER_ID", "FP_GROUP_ID", "FINANCIAL_PRODUCT_ID", "NO_OF_TERMS" })
            {
                cap.Columns.Add(column, typeof(long));
            }
            AddTable("CMSEXPOSURE", "IS_EXPOSED_IND", "EXP_TYPE_IND", "FACILITY_TYPE_IND", "EXP_INACTIVE_IND", "LIVE_STS", "CONTRACT_STATUS_CDE",
                "CONTRACT_NUMBER", "EXP_APPLICANT_ROLE_IND", "EXP_APPLICATION_NUMBER", "SYS_IDENTIFIED_IND", "IS_CONTINGENT_IND");
        }

        public DataTable ApplicantBlackList
        {
            get { return ds.Tables["APPLICANT_BLACKLIST"]; }
        }

        public DataTable CAPExposure
        {
            get { return ds.Tables["CAPEXPOSURE"]; }
        }

        public DataTable CMSExposure
        {
            get { return ds.Tables["CMSEXPOSURE"]; }
        }

        /// <summary>
        /// A table with the keys of a finding followed by the given string columns.
        /// </summary>
        private DataTable AddTable(string name, params string[] columns)
        {
            DataTable table = ds.Tables.Add(name);
            table.Columns.Add("APPLICATION_NUMBER", typeof(string));
            table.Columns.Add("IDENTIFICATION_CODE", typeof(decimal));
            table.Columns.Add("LINE_NBR", typeof(int));
            table.Columns.Add("APPLICANT_TYPE_IND", typeof(string));
            table.Columns.Add("APPLICANT_ROLE_IND", typeof(string));
            foreach (string column in columns)
            {
                table.Columns.Add(column, typeof(string));
            }
            return table;
        }
    }
}
