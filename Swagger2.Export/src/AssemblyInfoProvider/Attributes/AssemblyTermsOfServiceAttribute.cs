/*
 * An assembly-level attribute holding one terms-of-service string, which
 * `AssemblyInfoProviderBase` copies into `Info.TermsOfService`.
 */
using System;

namespace Swagger2.Export.AssemblyInfoProvider.Attributes
{
    /// <summary>
    ///     Terms of Service of the API / Service
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyTermsOfServiceAttribute : Attribute
    {
        public AssemblyTermsOfServiceAttribute()
        {
        }

        public AssemblyTermsOfServiceAttribute(string termsOfService)
        {
            TermsOfService = termsOfService;
        }

        public string TermsOfService { get; set; }
    }
}
