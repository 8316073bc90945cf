/*
 * Plain list of strings, used as the type of Data.Enum.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class Enum : List<string>
    {
    }
}
