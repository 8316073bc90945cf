/*
 * Marker attribute for properties and fields; it holds no data.
 */
using System;

namespace AlmeVia.Service.Entity.Common.Attributes
{
    [Serializable]
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class AlwaysOutputAttribute : Attribute
    {
    }
}
