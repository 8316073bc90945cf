using System;

namespace AlmeVia.TrialSignup.Exceptions
{
    /// <summary>
    /// A failed trial signup step; the message says which step failed and the cause, if any,
    /// becomes InnerException.
    /// </summary>
    [Serializable]
    public class TrialException : Exception
    {
        public TrialException(string message) : base(message)
        {
        }

        public TrialException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
