/*
 * Holds XML naming settings: name, namespace, prefix, and the nullable attribute and wrapped
 * flags.
 */
using System;

namespace Swagger2.Common.DTO
{
    public class Xml
    {
        public string Name { get; set; }
        public string Namespace { get; set; }
        public string Prefix { get; set; }
        public bool? Attribute { get; set; }
        public bool? Wrapped { get; set; }
    }
}
