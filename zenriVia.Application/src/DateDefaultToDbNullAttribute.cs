using System;

namespace zenriVia.Application
{
    /// <summary>
    /// This attribute marks a Date property for checking a date value against empty and setting to null so that system default will be used.
    /// This prevents setting a default date value in the API entities.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DateDefaultToDbNullAttribute : Attribute
    {
    }
}
