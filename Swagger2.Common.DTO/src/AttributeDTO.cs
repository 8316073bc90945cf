/*
 * Carries an attribute name and its arguments as string key-value pairs.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class AttributeDTO
    {
        public string Name { get; set; }
        public Dictionary<string, string> Arguments { get; set; }
    }
}
