/*
 * Describes one security scheme: its type and description, plus flow, scopes, token and
 * authorization URIs, and a name with its location (In).
 */
using System;
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class SecurityDefinition
    {
        public string Type { get; set; }
        public string Description { get; set; }
        public string Flow { get; set; }
        public Dictionary<string, string> Scopes { get; set; }
        public Uri TokenUrl { get; set; }
        public Uri AuthorizationUrl { get; set; }
        public string Name { get; set; }
        public string In { get; set; }
    }
}
