/*
 * Pairs a description text with a documentation URL held as a Uri.
 */
using System;

namespace Swagger2.Common.DTO
{
    public class ExternalDocs
    {
        public string Description { get; set; }
        public Uri Url { get; set; }
    }
}
