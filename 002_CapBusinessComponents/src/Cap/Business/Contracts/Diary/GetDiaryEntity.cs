using System;

namespace Cap.Business.Contracts.Diary
{
    /// <summary>
    /// One diary entry of an application.
    /// </summary>
    [Serializable]
    public class GetDiaryEntity
    {
        public string APPLICATION_NUMBER { get; set; }
        public string USER_MESSAGE_TEXT { get; set; }
    }
}
