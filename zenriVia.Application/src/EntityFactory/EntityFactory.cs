using zenriVia.Application.DataObjects;
using zenriVia.Application.ManagementObjects;

namespace zenriVia.Application.EntityFactory
{
    /// <summary>
    /// Default entity factory implementation which creates a blank new entity.
    /// </summary>
    /// <typeparam name="T">Entity being created.</typeparam>
    public class EntityFactory <T> : IEntityFactory<T> where T: new()
    {
        #region Methods

        /// <summary>
        /// Creates a new empty entity.
        /// </summary>
        /// <returns></returns>
        public T Create()
        {
            // The new() constraint lets this run without reflection, and each call returns a
            // separate entity with the type's defaults.
            return new T();
        }
        #endregion
    }
}
