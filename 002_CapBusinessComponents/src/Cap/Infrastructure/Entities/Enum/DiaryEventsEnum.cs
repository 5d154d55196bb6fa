namespace Cap.Infrastructure.Entities.Enum
{
    /// <summary>
    /// A diary event, by the number of its code in EVENT_CODELOOKUP (00700 is 700).
    /// </summary>
    public enum DiaryEventsEnum
    {
    }
}
