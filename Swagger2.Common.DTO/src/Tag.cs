/*
 * Holds a tag's name, its description and optional external documentation.
 */
namespace Swagger2.Common.DTO
{
    public class Tag
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public ExternalDocs ExternalDocs { get; set; }
    }
}
