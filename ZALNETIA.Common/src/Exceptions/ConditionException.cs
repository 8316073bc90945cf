/*
 * Serializable exception that carries only a message string.
 */
using System;

namespace ZALNETIA.Common.Exceptions
{
    [Serializable]
    public class ConditionException : Exception
    {
        public ConditionException(string message) : base(message) { }
    }
}
