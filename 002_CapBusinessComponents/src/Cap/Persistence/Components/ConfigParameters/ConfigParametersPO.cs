namespace Cap.Persistence.Components.ConfigParameters
{
    /// <summary>
    /// Configuration values (CONFIG_PARAMETERS) and the rate and rental charts.
    /// </summary>
    public class ConfigParametersPO : PersistenceObject
    {
    }
}
