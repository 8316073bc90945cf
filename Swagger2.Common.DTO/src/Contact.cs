/*
 * Holds contact details: a name, a URL and an email address.
 */
using System;

namespace Swagger2.Common.DTO
{
    public class Contact
    {
        public string Name { get; set; }
        public Uri Url { get; set; }
        public string Email { get; set; }
    }
}
