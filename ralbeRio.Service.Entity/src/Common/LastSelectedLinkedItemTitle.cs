/*
 * A plain Id and Title pair with no serialization attributes.
 */
namespace ralbeRio.Service.Entity.Common
{
    public class LastSelectedLinkedItemTitle
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }
}
