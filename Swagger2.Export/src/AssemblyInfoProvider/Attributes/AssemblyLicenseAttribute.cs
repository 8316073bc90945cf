/*
 * An assembly-level attribute holding a license name and an optional URL, exposed as a fresh
 * `License` DTO each time `License` is read.
 */
using System;
using Swagger2.Common.DTO;

namespace Swagger2.Export.AssemblyInfoProvider.Attributes
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyLicenseAttribute : Attribute
    {
        public AssemblyLicenseAttribute()
        {
        }

        public AssemblyLicenseAttribute(string name, Uri url = null)
        {
            Name = name;
            Url = url;
        }

        public string Name { get; set; }
        public Uri Url { get; set; }

        public License License => new License
        {
            Name = Name, Url = Url
        };
    }
}
