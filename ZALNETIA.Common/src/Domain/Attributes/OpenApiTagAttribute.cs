using System;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Names the API documentation group (tag) under which the entity is listed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class OpenApiTagAttribute : Attribute
    {
        public string Tag { get; }

        public OpenApiTagAttribute(string tag)
        {
            Tag = tag;
        }
    }
}
