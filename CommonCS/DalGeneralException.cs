using System;

namespace CommonCS
{
    /// <summary>
    /// Thrown by the data access code when a database call fails; the original is the inner
    /// exception.
    /// </summary>
    [Serializable]
    public class DalGeneralException : Exception
    {
        public DalGeneralException(String message, Exception inner) : base(message, inner)
        {
        }
    }
}
