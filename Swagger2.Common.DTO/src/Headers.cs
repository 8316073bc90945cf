/*
 * Maps string keys to Header objects and is used as Response.Headers.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class Headers : Dictionary<string, Header>
    {
    }
}
