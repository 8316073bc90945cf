/*
 * An assembly-level attribute that carries contact name, email and URL, and turns them into a
 * `Contact` DTO for the Swagger info block.
 */
using System;
using Swagger2.Common.DTO;

namespace Swagger2.Export.AssemblyInfoProvider.Attributes
{
    /// <summary>
    ///     The Owner of the API / Service
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyContactAttribute : Attribute
    {
        public AssemblyContactAttribute()
        {
        }

        public AssemblyContactAttribute(string name, string email, Uri url = null)
        {
            Name = name;
            Email = email;
            Url = url;
        }

        public string Name { get; set; }
        public string Email { get; set; }
        public Uri Url { get; set; }

        /// <summary>
        /// A new `Contact` is built on every read, so editing the returned object does not change
        /// the attribute.
        /// </summary>
        public Contact Contact => new Contact
        {
            Name = Name, Email = Email, Url = Url
        };
    }
}
