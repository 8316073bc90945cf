/*
 * Maps string keys to SecurityDefinition objects and is used as Swagger2.SecurityDefinitions.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class SecurityDefinitions : Dictionary<string, SecurityDefinition>
    {
    }
}
