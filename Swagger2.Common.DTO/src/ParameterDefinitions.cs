/*
 * Maps string keys to Parameter objects and is used as Swagger2.Parameters.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class ParameterDefinitions : Dictionary<string, Parameter>
    {
    }
}
