namespace Cap.Infrastructure.Entities.Exposure
{
    /// <summary>
    /// The applicant whose exposure is searched; every value is "" until set.
    /// </summary>
    public class ExposureSearchParams
    {
        public string ApplicationNumber { get; set; } = "";
        public string IdentificationCode { get; set; } = "";
        public string ApplicantTypeInd { get; set; } = "";
        public string ApplicantRoleInd { get; set; } = "";
        public string IDType { get; set; } = "";
        public string IDNumber { get; set; } = "";
        public string LocalName { get; set; } = "";
        public string FirstName { get; set; } = "";
        public string MiddleName { get; set; } = "";
        public string LastName { get; set; } = "";
        public string EmployerName { get; set; } = "";
        public string ResidenceTelephone { get; set; } = "";
        public string MobileTelephone { get; set; } = "";
        public string SearchModuleInd { get; set; } = "";
        public string SearchedBy { get; set; } = "";

        /// <summary>
        /// First, middle and last name, separated by single spaces.
        /// </summary>
        public string EnglishName
        {
            get { return ((FirstName + " " + MiddleName).Trim() + " " + LastName).Trim(); }
        }
    }
}
