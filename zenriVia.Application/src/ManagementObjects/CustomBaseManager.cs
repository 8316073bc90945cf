/*
 * Reads the custom field names for this manager's entity. It takes the caller's session, puts the
 * manager's entity code into it, and has a utility fill a blank Custom object for that entity and
 * the session's project. The names are then returned from that object.
 */
using Microsoft.VisualBasic.CompilerServices;
using zenriVia.Application.My;
using zenriVia.Application.DataObjects;
using zenriVia.Application.EntityFactory;

namespace zenriVia.Application.ManagementObjects
{
    public class CustomBaseManager<T>
        : BaseManager<T>
        where T : Custom, new()
    {
        public CustomBaseManager(string entityCode, string primaryKeyField, string nameInExceptions, IEntityFactory<T> entityFactory)
            : base(entityCode, primaryKeyField, nameInExceptions, entityFactory)
        {
        }

        public CustomBaseManager(string entityCode, string primaryKeyField, string nameInExceptions)
                        : base(entityCode, primaryKeyField, nameInExceptions)
        {
        }

        public string[] GetCustomFieldNames(AuthenticationData authenticationData)
        {
            DataObjects.Custom custom = new();
            dynamic session = PersonManager.GetSession(authenticationData);
            // The lookup reads the entity code back out of the session together with ProjId, so
            // the entity code must be written into the session first.
            session["EntityCode"] = EntityCode;

            Utilities.FillCustomFieldNames(Conversions.ToString(session["EntityCode"]), Conversions.ToInteger(session["ProjId"]), authenticationData.AppCode, custom);
            return custom.CustomFieldNames;
        }
    }
}
