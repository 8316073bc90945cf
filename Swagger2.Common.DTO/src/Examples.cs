/*
 * String-keyed dictionary of example values of any object type.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class Examples : Dictionary<string, object>
    {
    }
}
