/*
 * Holds a license name and its URL as a Uri.
 */
using System;

namespace Swagger2.Common.DTO
{
    public class License
    {
        public string Name { get; set; }
        public Uri Url { get; set; }
    }
}
