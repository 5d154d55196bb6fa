using System;
using System.Data;
using Cap.Infrastructure.Entities.Exposure;
using Cap.Infrastructure.Entities.TypedDataSets.Proposal;

namespace Cap.Infrastructure.Entities.Proposal
{
    /// <summary>
    /// The applicants of an application: their types, individual and company details,
    /// financials and financial ratios, and their exposure findings in the same DataSet.
    /// </summary>
    [Serializable]
    public class ApplicantEntity : BusinessEntity
    {
        public ApplicantEntity() : this(new DataSet())
        {
        }

        /// <summary>
        /// Adds the tables to the given DataSet, the DataSource of the parent entity.
        /// </summary>
        public ApplicantEntity(DataSet dataSource)
        {
            ds = dataSource;
            ds.Tables.Add(new APPLICANT_TYPEDataTable());
            ds.Tables.Add(new APPLICANT_DETAILDataTable());
            ds.Tables.Add(new COMPANY_DETAILDataTable());
            ds.Tables.Add(new Applicant_FinancialsDataTable());
            ds.Tables.Add(new APPLICATION_FINANCIALRATIOSDataTable());
            ExposureData = new ExposureEntity(ds);
        }

        public APPLICANT_TYPEDataTable ApplicantType
        {
            get { return (APPLICANT_TYPEDataTable)ds.Tables["APPLICANT_TYPE"]; }
        }

        public APPLICANT_DETAILDataTable ApplicantDetail
        {
            get { return (APPLICANT_DETAILDataTable)ds.Tables["APPLICANT_DETAIL"]; }
        }

        public COMPANY_DETAILDataTable CompanyDetail
        {
            get { return (COMPANY_DETAILDataTable)ds.Tables["COMPANY_DETAIL"]; }
        }

        public ExposureEntity ExposureData { get; private set; }
    }
}
