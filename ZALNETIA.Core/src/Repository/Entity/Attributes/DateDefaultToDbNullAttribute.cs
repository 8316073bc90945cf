/*
 * Declares a member-less marker attribute for properties, usable once per property and inherited.
 */
using System;

namespace ZALNETIA.Core.Repository.Entity.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class DateDefaultToDbNullAttribute : Attribute
    {
    }
}
