/*
 * Maps string keys to Schema objects and adds nothing to Dictionary.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class Definitions : Dictionary<string, Schema>
    {
    }
}
