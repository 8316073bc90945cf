/*
 * Header adds nothing to Schema, so it carries every Schema member.
 */
namespace Swagger2.Common.DTO
{
    public class Header : Schema
    {
    }
}
