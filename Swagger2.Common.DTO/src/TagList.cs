/*
 * Ordered list of Tag objects, used as Swagger2.Tags.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class TagList : List<Tag>
    {
    }
}
