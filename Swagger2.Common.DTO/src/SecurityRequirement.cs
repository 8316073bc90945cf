/*
 * Maps each security scheme name to a list of strings, such as scopes.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class SecurityRequirement : Dictionary<string, List<string>>
    {
    }
}
