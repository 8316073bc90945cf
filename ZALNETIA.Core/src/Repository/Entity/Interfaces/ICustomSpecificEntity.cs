/*
 * Declares a contract for entities that carry free-form string values, exposed both as one
 * read-write string array and as ninety separately named read-write string properties. The
 * interface holds no logic, so each implementer decides where the values are stored and how the
 * two views stay in step. Code can work with any such entity through its custom values without
 * knowing its concrete type.
 */
namespace ZALNETIA.Core.Repository.Entity.Interfaces
{
    public interface ICustomSpecificEntity
    {
        /// <summary>
        /// Read-write array of string values. The interface sets no length, ordering or null rule,
        /// so callers should not assume it has ninety slots or that index 0 matches Custom1.
        /// </summary>
        string[] CustomValues { get; set; }

        /// <summary>
        /// Ninety named string slots, Custom1 through Custom90, each with its own getter and
        /// setter. Every implementing type must supply all ninety, so adding or removing one
        /// changes every implementer.
        /// </summary>
        string Custom1 { get; set; } string Custom2 { get; set; } string Custom3 { get; set; } string Custom4 { get; set; } string Custom5 { get; set; } string Custom6 { get; set; } string Custom7 { get; set; } string Custom8 { get; set; } string Custom9 { get; set; } string Custom10 { get; set; } string Custom11 { get; set; } string Custom12 { get; set; } string Custom13 { get; set; } string Custom14 { get; set; } string Custom15 { get; set; } string Custom16 { get; set; } string Custom17 { get; set; } string Custom18 { get; set; } string Custom19 { get; set; } string Custom20 { get; set; } string Custom21 { get; set; } string Custom22 { get; set; } string Custom23 { get; set; } string Custom24 { get; set; } string Custom25 { get; set; } string Custom26 { get; set; } string Custom27 { get; set; } string Custom28 { get; set; } string Custom29 { get; set; } string Custom30 { get; set; } string Custom31 { get; set; } string Custom32 { get; set; } string Custom33 { get; set; } string Custom34 { get; set; } string Custom35 { get; set; } string Custom36 { get; set; } string Custom37 { get; set; } string Custom38 { get; set; } string Custom39 { get; set; } string Custom40 { get; set; } string Custom41 { get; set; } string Custom42 { get; set; } string Custom43 { get; set; } string Custom44 { get; set; } string Custom45 { get; set; } string Custom46 { get; set; } string Custom47 { get; set; } string Custom48 { get; set; } string Custom49 { get; set; } string Custom50 { get; set; } string Custom51 { get; set; } string Custom52 { get; set; } string Custom53 { get; set; } string Custom54 { get; set; } string Custom55 { get; set; } string Custom56 { get; set; } string Custom57 { get; set; } string Custom58 { get; set; } string Custom59 { get; set; } string Custom60 { get; set; } string Custom61 { get; set; } string Custom62 { get; set; } string Custom63 { get; set; } string Custom64 { get; set; } string Custom65 { get; set; } string Custom66 { get; set; } string Custom67 { get; set; } string Custom68 { get; set; } string Custom69 { get; set; } string Custom70 { get; set; } string Custom71 { get; set; } string Custom72 { get; set; } string Custom73 { get; set; } string Custom74 { get; set; } string Custom75 { get; set; } string Custom76 { get; set; } string Custom77 { get; set; } string Custom78 { get; set; } string Custom79 { get; set; } string Custom80 { get; set; } string Custom81 { get; set; } string Custom82 { get; set; } string Custom83 { get; set; } string Custom84 { get; set; } string Custom85 { get; set; } string Custom86 { get; set; } string Custom87 { get; set; } string Custom88 { get; set; } string Custom89 { get; set; } string Custom90 { get; set; }
    }
}
