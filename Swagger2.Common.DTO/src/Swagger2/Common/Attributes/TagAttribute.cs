/*
 * Tags a class with strings; the attribute can be repeated and is inherited. Tags keeps the
 * constructor's array as given, and an empty call gives an empty array.
 */
using System;

namespace Swagger2.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public class TagAttribute : Attribute
    {
        public TagAttribute(params string[] tags)
        {
            Tags = tags;
        }

        public string[] Tags { get; set; }
    }
}
