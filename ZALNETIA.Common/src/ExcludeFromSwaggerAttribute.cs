/*
 * Marker attribute for classes only; it carries no data.
 */
using System;

namespace ZALNETIA.Common
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExcludeFromSwaggerAttribute : Attribute
    {

    }

}
