/*
 * Maps integer status codes to Response objects; GetResponseTypeName reads only key 200.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class Responses : Dictionary<int, Response>
    {
    }
}
