/*
 * Pairs a total count with an item array; both fields are readonly once constructed.
 */
namespace zenriVia.Application
{
    public struct CollectionOfEntities<T>
    {
        public readonly int Total;
        public readonly T[] Items;

        public CollectionOfEntities(int total, T[] items)
        {
            Total = total;
            Items = items;
        }
    }
}
