/*
 * Maps path strings to PathItem objects and is used as Swagger2.Paths.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class Paths : Dictionary<string, PathItem>
    {
    }
}
