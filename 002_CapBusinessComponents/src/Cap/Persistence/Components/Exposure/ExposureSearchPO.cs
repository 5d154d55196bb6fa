/*
 * Looks up an applicant's matches in the blacklist, in other applications through
 * cap_exposure_source and in contract-system contracts, filling APPLICANT_BLACKLIST, CAPEXPOSURE
 * and CMSEXPOSURE. CAP queries are built from CapColumns and CMS queries from CmsColumns, so the
 * searches into one table share its columns; the applicant-exposure searches also add the current
 * application number and identification code as leading columns. Old and new ID numbers are both
 * tried, so an applicant matches under either.
 */
using System.Data;

namespace Cap.Persistence.Components.Exposure
{
    /// <summary>
    /// Searches the blacklist, the other applications (view cap_exposure_source) and the
    /// contract-system contracts (cms_contract, cms_customer) for an applicant. The searches
    /// that feed an ExposureEntity add their rows without APPLICATION_NUMBER; the caller stamps
    /// the keys.
    /// </summary>
    public class ExposureSearchPO : PersistenceObject
    {
        /// <summary>
        /// The text starts after "select " and ends at "where ", so each caller puts any leading
        /// columns before it and its conditions after it; editing this list changes every CAP
        /// search at once.
        /// </summary>
        private const string CapColumns = "exp_application_number, application_status_cde, exp_inactive_ind, exp_applicant_role_ind, exp_applicant_type_ind, exp_applicant_card_id, exp_applicant_name, net_financed_amt from cap_exposure_source where ";

        /// <summary>
        /// One row per customer and contract pair; the customer's role_ind is renamed
        /// exp_applicant_role_ind to line up with the CAP column of that name.
        /// </summary>
        private const string CmsColumns = "c.contract_number, c.live_sts, c.contract_status_cde, u.role_ind as exp_applicant_role_ind from cms_customer u join cms_contract c on c.contract_number = u.contract_number where ";

        #region APPLICANT EXPOSURE

        public void SearchCAPAPPINDExposure(string applicationNumber, string oldId, string newId, int identificationCode, DataSet ds, IDbTransaction tx)
        {
            // @p0 and @p3 are selected as constant columns so every row carries the current
            // application and applicant as keys, and exp_application_number <> @p0 keeps the
            // application out of its own exposure.
            Fill(ds, "CAPEXPOSURE", "select @p0 as application_number, @p3 as identification_code, " + CapColumns + "exp_applicant_type_ind = 'I' and exp_application_number <> @p0 and exp_applicant_card_id in (@p1, @p2)",
                applicationNumber, oldId, newId, identificationCode);
        }

        public void SearchCAPAPPCOMExposure(string applicationNumber, string oldId, string newId, int identificationCode, DataSet ds, IDbTransaction tx)
        {
            // Differs from the individual search only in the applicant type 'C'.
            Fill(ds, "CAPEXPOSURE", "select @p0 as application_number, @p3 as identification_code, " + CapColumns + "exp_applicant_type_ind = 'C' and exp_application_number <> @p0 and exp_applicant_card_id in (@p1, @p2)",
                applicationNumber, oldId, newId, identificationCode);
        }

        public void SearchCMSAPPINDExposure(string applicationNumber, string oldId, string newId, int identificationCode, DataSet ds, IDbTransaction tx)
        {
            // No application is excluded here; @p0 only labels the rows.
            Fill(ds, "CMSEXPOSURE", "select @p0 as application_number, @p3 as identification_code, " + CmsColumns + "u.customer_type_ind = 'I' and u.id_nbr in (@p1, @p2)",
                applicationNumber, oldId, newId, identificationCode);
        }

        public void SearchCMSAPPCOMExposure(string applicationNumber, string oldId, string newId, int identificationCode, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "CMSEXPOSURE", "select @p0 as application_number, @p3 as identification_code, " + CmsColumns + "u.customer_type_ind = 'C' and u.id_nbr in (@p1, @p2)",
                applicationNumber, oldId, newId, identificationCode);
        }

        #endregion

        #region NORMAL SEARCH

        public void SearchBlacklist(string oldId, string newId, string localName, string englishName, DataSet ds, IDbTransaction tx)
        {
            // Any one match is enough; nullif makes an empty local or English name null, and a
            // comparison with null is never true, so an empty name adds no matches while the ID
            // numbers are compared as given.
            Fill(ds, "APPLICANT_BLACKLIST", "select blacklist_id from blacklist where id_card_nbr in (@p0, @p1) or local_name = nullif(@p2, '') or english_name = nullif(@p3, '')",
                oldId, newId, localName, englishName);
        }

        /// <summary>
        /// The other applications with an applicant of this type, ID number or local or English name;
        /// applicationToExclude "-1" excludes none.
        /// </summary>
        public void SearchCAPExposure(string applicationToExclude, string applicantTypeInd, string oldId, string newId, string name, string idType, DataSet ds, IDbTransaction tx)
        {
            // The name is tested against both the local and the English applicant name; with an
            // empty name only the two ID numbers can match.
            Fill(ds, "CAPEXPOSURE", "select " + CapColumns + "exp_applicant_type_ind = @p1 and exp_application_number <> @p0 and (exp_applicant_card_id in (@p2, @p3) or nullif(@p4, '') in (exp_applicant_name, exp_applicant_name_eng))",
                applicationToExclude, applicantTypeInd, oldId, newId, name);
        }

        public void SearchCMSExposure(string applicantTypeInd, string oldId, string newId, string name, string idType, DataSet ds, IDbTransaction tx)
        {
            // Unlike the CAP search, the name is compared only with customer_nme and no
            // application is excluded.
            Fill(ds, "CMSEXPOSURE", "select " + CmsColumns + "u.customer_type_ind = @p0 and (u.id_nbr in (@p1, @p2) or u.customer_nme = nullif(@p3, ''))",
                applicantTypeInd, oldId, newId, name);
        }

        #endregion

        #region ADDITIONAL SEARCH

        /// <summary>
        /// The other applications with an applicant of this type who has the same employer,
        /// residence or mobile telephone.
        /// </summary>
        public void SearchCAPAdditionalExposure(string applicationNumber, string applicantTypeInd, string employerName, string residenceTelephone, string mobileTelephone, DataSet ds, IDbTransaction tx)
        {
            // For example, with employerName and residenceTelephone empty only the mobile
            // telephone test can succeed, so only applications sharing that mobile number match;
            // with all three empty nothing matches.
            Fill(ds, "CAPEXPOSURE", "select " + CapColumns + "exp_applicant_type_ind = @p1 and exp_application_number <> @p0 and (employer_name = nullif(@p2, '') or residence_telephone = nullif(@p3, '') or mobile_telephone = nullif(@p4, ''))",
                applicationNumber, applicantTypeInd, employerName, residenceTelephone, mobileTelephone);
        }

        public void SearchCMSAdditionalExposure(string applicantTypeInd, string employerName, string residenceTelephone, string mobileTelephone, DataSet ds, IDbTransaction tx)
        {
            // Same empty-value rule as the CAP additional search, applied to contract-system
            // customers.
            Fill(ds, "CMSEXPOSURE", "select " + CmsColumns + "u.customer_type_ind = @p0 and (u.employer_name = nullif(@p1, '') or u.residence_telephone = nullif(@p2, '') or u.mobile_telephone = nullif(@p3, ''))",
                applicantTypeInd, employerName, residenceTelephone, mobileTelephone);
        }

        #endregion
    }
}
