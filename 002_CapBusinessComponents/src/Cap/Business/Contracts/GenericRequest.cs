using System;

namespace CAP.Business.Contracts
{
    /// <summary>
    /// A request handed in through the ESB.
    /// </summary>
    [Serializable]
    public class GenericRequest<T>
    {
        public T Request { get; set; }
    }
}
