/*
 * Describes one storage location by name, description and type, with its settings held as an
 * unparsed string.
 */
using System;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// It implements both the generic and the non-generic identifiable interfaces over the same int
    /// Id.
    /// </summary>
    public class Storage:IEntity,IIdentifiableEntity<int>,IIdentifiableEntity

    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Type { get; set; }
        
        public string Settings { get; set; }
    }
}
