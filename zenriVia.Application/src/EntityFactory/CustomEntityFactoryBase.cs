using System;

using zenriVia.Application.DataObjects;
using zenriVia.Application.ManagementObjects;

namespace zenriVia.Application.EntityFactory
{
    /// <summary>
    /// Default entity factory implementation which creates a blank new entity.
    /// </summary>
    /// <typeparam name="T">Entity being created.</typeparam>
    public abstract class CustomEntityFactoryBase <T> : IEntityFactory<T> where T: Custom,new()
    {
        private readonly AuthenticationData _authData;
        /// <summary>
        /// The cached array is shared: each later entity gets the same array reference, so editing
        /// one entity's names in place changes them for all of them.
        /// </summary>
        private string[] _customFieldNamesCache;
        /// <summary>
        /// There is no lock, so two threads calling Create at the same time may both fill and then
        /// overwrite the cache.
        /// </summary>
        private bool _cached;
        protected abstract void FillCustomFieldNames(AuthenticationData authData, T custom);

        #region Constructors

        /// <summary>
        /// Constructs a custom entity factory instance.
        /// </summary>
        /// <param name="authData">Authorization data to use for connectivity and security.</param>
        public CustomEntityFactoryBase(AuthenticationData authData)
        {
            _cached = false;
            _authData = authData;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a new entity object with the default factory values.
        /// </summary>
        /// <returns>New entity object</returns>
        public T Create()
        {
            var entity = new T();

            if (!_cached)
            {
                // The first Create always fills, and the result is cached even when it is of the
                // wrong length; later calls then keep refilling until a valid array appears.
                FillCustomFieldNames(_authData, entity);
                _customFieldNamesCache = entity.CustomFieldNames;
                _cached = true;
            }
            else
            {
                if (ValidateCache())
                {
                    entity.CustomFieldNames = _customFieldNamesCache;
                }
                else
                {
                    // An invalid cache is refilled and replaced but is never marked invalid, so
                    // each call refills until the names come back with the expected length.
                    FillCustomFieldNames(_authData, entity);
                    _customFieldNamesCache = entity.CustomFieldNames;
                }
            }

            return entity;
        }

        protected bool ValidateCache()
        {
            // The cache counts as valid only at exactly 90 names; a null cache throws
            // NullReferenceException here.
            return _customFieldNamesCache.Length.Equals(90);
        }

        #endregion
    }
}
