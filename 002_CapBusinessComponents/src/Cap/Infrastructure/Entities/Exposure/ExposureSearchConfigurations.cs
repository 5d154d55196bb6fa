namespace Cap.Infrastructure.Entities.Exposure
{
    /// <summary>
    /// Which findings an exposure search clears and which searches it runs. Only the normal
    /// exposure search is on by default.
    /// </summary>
    public class ExposureSearchConfigurations
    {
        public bool EmptyCAPExposure { get; set; }
        public bool EmptyCMSExposure { get; set; }
        public bool EmptyBlacklist { get; set; }
        public bool EmptyCAPAdditionalExposure { get; set; }
        public bool EmptyCMSAdditionalExposure { get; set; }
        public bool SearchCAP { get; set; }
        public bool SearchCMS { get; set; }
        public bool SearchBlacklist { get; set; }
        public bool SearchCurrentApplication { get; set; }
        public bool SearchNormalExposure { get; set; } = true;
        public bool SearchAdditionalExposure { get; set; }
        public bool SearchCAPAdditional { get; set; }
        public bool SearchCMSAdditional { get; set; }
    }
}
