using Microsoft.VisualBasic.CompilerServices;

using zenriVia.Application.DataObjects;
using zenriVia.Application.ManagementObjects;

namespace zenriVia.Application.EntityFactory
{
    /// <summary>
    /// Default entity factory implementation which creates a blank new entity defaulting the CustomFieldNames to the project configuration
    /// </summary>
    /// <typeparam name="T">Entity being created.</typeparam>
    public class CustomEntityFactory<T> : CustomEntityFactoryBase<T> where T : Custom,new()
    {
        /// <summary>
        /// Both values are fixed when the factory is built, so a change to the session's ProjId
        /// afterwards does not reach this factory.
        /// </summary>
        private readonly string _entityCode;
        private readonly int _projId;

        public CustomEntityFactory(AuthenticationData authData, string entityCode) : base(authData)
        {
            _entityCode = entityCode;

            // The session is indexed by name through late binding and the result converted with
            // the Visual Basic rules, so a missing ProjId or one that cannot be converted fails
            // here, in the constructor, rather than in Create.
            _projId = Conversions.ToInteger(NewLateBinding.LateIndexGet(PersonManager.GetSession(authData), new object[] { "ProjId" }, null));
        }

        protected override void FillCustomFieldNames(AuthenticationData authData, T custom)
        {
            // The cache in the base class calls this only when nothing is cached yet or when the
            // cached array fails ValidateCache.
            Utilities.FillCustomFieldNames(_entityCode, _projId, authData.AppCode, custom);
        }
    }
}
