/*
 * Generic contract whose single Create method produces an instance of T.
 */
namespace zenriVia.Application.EntityFactory
{
    public interface IEntityFactory<T>
    {
        T Create();
    }
}
