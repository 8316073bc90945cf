/*
 * Declares an empty property marker attribute, allowed once on each property and inherited by
 * derived classes.
 */
using System;

namespace ZALNETIA.Core.Repository.Entity.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class IntegerDefaultToDbNullAttribute : Attribute
    {
    }
}
