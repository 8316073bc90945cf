/*
 * Ordered list of Parameter objects that Extensions.Merge combines by parameter Name.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class ParametersList : List<Parameter>
    {
    }
}
