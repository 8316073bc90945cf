/*
 * Groups document metadata: title, version, description, terms of service, contact and license,
 * used as Swagger2.Info.
 */
using System;

namespace Swagger2.Common.DTO
{
    public class Info
    {
        public string Title { get; set; }
        public string Version { get; set; }
        public string Description { get; set; }
        public string TermsOfService { get; set; }
        public Contact Contact { get; set; }
        public License License { get; set; }
    }
}
