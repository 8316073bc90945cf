using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;

[assembly: EdmSchemaAttribute()]

namespace EncryptPersonsInfo
{
    /// <summary>
    /// Object context of the data model (DataModel/DataModel.csdl, .ssdl and .msl, embedded as
    /// res://*/DataModel.DataModel.*): the persons, preferences and integration instances whose
    /// stored passwords the tool re-encrypts.
    /// </summary>
    public partial class Entities : ObjectContext
    {
        private ObjectSet<Person> _persons;
        private ObjectSet<Preference> _preferences;
        private ObjectSet<itgInstance> _integrations;

        /// <summary>
        /// Loads the configuration the config file names, as Entity Framework 6 does for a DbContext only.
        /// </summary>
        static Entities()
        {
            System.Data.Entity.DbConfiguration.LoadConfiguration(typeof(Entities).Assembly);
        }

        /// <summary>
        /// Takes an entity connection string whose metadata names the embedded model files.
        /// </summary>
        public Entities(string connectionString) : base(connectionString, "Entities")
        {
        }

        public ObjectSet<Person> Persons
        {
            get { return _persons ?? (_persons = CreateObjectSet<Person>("Persons")); }
        }

        public ObjectSet<Preference> Preferences
        {
            get { return _preferences ?? (_preferences = CreateObjectSet<Preference>("Preferences")); }
        }

        public ObjectSet<itgInstance> Integrations
        {
            get { return _integrations ?? (_integrations = CreateObjectSet<itgInstance>("Integrations")); }
        }
    }
}
