/*
 * Declares two enums: StatusCodeMode with APPLICATION and REQUEST, and StatusCodeType, whose
 * default value None is its first member.
 */
namespace Cap.Infrastructure.Entities.StatusCode
{
    #region ENUM to define the Status Code Mode
    public enum StatusCodeMode
    {
        APPLICATION,
        REQUEST
    }
    #endregion

    #region ENUM to define the Status Code Type
    public enum StatusCodeType
    {
        None,
        APPROVED_STATUS,
        RECOMMENDATION_STATUS,
        FINAL_STATUS
    }
    #endregion
}
