/*
 * List of SecurityRequirement maps, used as Security by both Operation and Swagger2.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class Security : List<SecurityRequirement>
    {
    }
}
