namespace Cap.Infrastructure.Entities.EventCode
{
    /// <summary>
    /// This class holds the Event Code Combination words e.g. INCOME Documented 
    /// </summary>
    public class DiaryEventCode
    {
        /// <summary>
        /// holds the diary combination code e.g. PCon 
        /// </summary>
        public string EventCode;

        /// <summary>
        /// holds the diary related event associated to the event code e.g. INCOME, NOTED
        /// </summary>
        public string Description;

        /// <summary>
        /// holds the event code description e.g. Where income has been noted, Is to be changed to Noted 
        /// </summary>
        public string LocalDescription;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="code">holds the diary combination code</param>
        /// <param name="description">holds the diary related event</param>
        /// <param name="localDescription">holds the event code description</param>
        public DiaryEventCode(string code, string description, string localDescription)
        {
            // The three fields are public and are set only here, so after construction any caller
            // may overwrite them and nothing keeps them consistent.
            EventCode = code;
            Description = description;
            LocalDescription = localDescription;
        }
    }
}
