namespace Cap.Business.Components.Interfaces
{
    /// <summary>
    /// Life-cycle contract of every business object.
    /// </summary>
    public interface IBusinessObject
    {
        bool ValidateEntity();
    }
}
