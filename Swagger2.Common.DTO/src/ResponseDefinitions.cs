/*
 * Maps string keys to Response objects and is used as Swagger2.Responses.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class ResponseDefinitions : Dictionary<string, Response>
    {
    }
}
