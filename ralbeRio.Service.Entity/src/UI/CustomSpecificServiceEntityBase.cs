/*
 * Holds ninety free-form text slots, Custom1 through Custom90, as plain public string properties
 * on a class that other DTOs can derive from, so custom field values travel alongside an entity's
 * own data. Nothing here validates, orders or links the slots. Each one is an independent
 * auto-property that starts as null and accepts any string. The only metadata is a
 * System.ComponentModel Description attribute on each property, which tools that read component
 * metadata can show as the slot's label.
 */
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI
{
    /// <summary>
    /// The class implements ICustomSpecificDto and has no DataContract attribute, so no DataMember
    /// names are set and serializers key each value by its property name. Renaming Custom12, for
    /// example, changes the key that clients send and receive. The class is neither abstract nor
    /// sealed and has no constructor, so it can be created directly or inherited, and a derived
    /// type gets all ninety slots.
    /// </summary>
    public class CustomSpecificServiceEntityBase : ICustomSpecificDto
    {
        /// <summary>
        /// Numbering starts at 1, not 0, and runs without gaps to 90. Code that builds names such
        /// as "Custom" + n must keep n between 1 and 90, because any other n names no property on
        /// this class.
        /// </summary>
        [Description("Custom1 field value")]
        public string Custom1 { get; set; }

        /// <summary>
        /// Every slot is a string, whatever value it carries. A number or date stored here is
        /// therefore text, and the caller must format it on write and parse it on read.
        /// </summary>
        [Description("Custom2 field value")]
        public string Custom2 { get; set; }

        /// <summary>
        /// The Description text is the property name followed by "field value". It tells a reader
        /// which slot this is, but nothing about what a given entity keeps in it.
        /// </summary>
        [Description("Custom3 field value")]
        public string Custom3 { get; set; }

        [Description("Custom4 field value")]
        public string Custom4 { get; set; }

        [Description("Custom5 field value")]
        public string Custom5 { get; set; }

        [Description("Custom6 field value")]
        public string Custom6 { get; set; }

        [Description("Custom7 field value")]
        public string Custom7 { get; set; }

        [Description("Custom8 field value")]
        public string Custom8 { get; set; }

        [Description("Custom9 field value")]
        public string Custom9 { get; set; }

        /// <summary>
        /// From Custom10 on, the number has two digits. Sorting property names as text puts
        /// Custom10 before Custom2, so slot order has to come from the parsed number, not from the
        /// name.
        /// </summary>
        [Description("Custom10 field value")]
        public string Custom10 { get; set; }

        [Description("Custom11 field value")]
        public string Custom11 { get; set; }

        [Description("Custom12 field value")]
        public string Custom12 { get; set; }

        [Description("Custom13 field value")]
        public string Custom13 { get; set; }

        [Description("Custom14 field value")]
        public string Custom14 { get; set; }

        [Description("Custom15 field value")]
        public string Custom15 { get; set; }

        [Description("Custom16 field value")]
        public string Custom16 { get; set; }

        [Description("Custom17 field value")]
        public string Custom17 { get; set; }

        [Description("Custom18 field value")]
        public string Custom18 { get; set; }

        [Description("Custom19 field value")]
        public string Custom19 { get; set; }

        [Description("Custom20 field value")]
        public string Custom20 { get; set; }

        [Description("Custom21 field value")]
        public string Custom21 { get; set; }

        [Description("Custom22 field value")]
        public string Custom22 { get; set; }

        [Description("Custom23 field value")]
        public string Custom23 { get; set; }

        [Description("Custom24 field value")]
        public string Custom24 { get; set; }

        [Description("Custom25 field value")]
        public string Custom25 { get; set; }

        [Description("Custom26 field value")]
        public string Custom26 { get; set; }

        [Description("Custom27 field value")]
        public string Custom27 { get; set; }

        [Description("Custom28 field value")]
        public string Custom28 { get; set; }

        [Description("Custom29 field value")]
        public string Custom29 { get; set; }

        [Description("Custom30 field value")]
        public string Custom30 { get; set; }

        [Description("Custom31 field value")]
        public string Custom31 { get; set; }

        [Description("Custom32 field value")]
        public string Custom32 { get; set; }

        [Description("Custom33 field value")]
        public string Custom33 { get; set; }

        [Description("Custom34 field value")]
        public string Custom34 { get; set; }

        [Description("Custom35 field value")]
        public string Custom35 { get; set; }

        [Description("Custom36 field value")]
        public string Custom36 { get; set; }

        [Description("Custom37 field value")]
        public string Custom37 { get; set; }

        [Description("Custom38 field value")]
        public string Custom38 { get; set; }

        [Description("Custom39 field value")]
        public string Custom39 { get; set; }

        [Description("Custom40 field value")]
        public string Custom40 { get; set; }

        [Description("Custom41 field value")]
        public string Custom41 { get; set; }

        [Description("Custom42 field value")]
        public string Custom42 { get; set; }

        [Description("Custom43 field value")]
        public string Custom43 { get; set; }

        [Description("Custom44 field value")]
        public string Custom44 { get; set; }

        [Description("Custom45 field value")]
        public string Custom45 { get; set; }

        [Description("Custom46 field value")]
        public string Custom46 { get; set; }

        [Description("Custom47 field value")]
        public string Custom47 { get; set; }

        [Description("Custom48 field value")]
        public string Custom48 { get; set; }

        [Description("Custom49 field value")]
        public string Custom49 { get; set; }

        [Description("Custom50 field value")]
        public string Custom50 { get; set; }

        /// <summary>
        /// Each property stands alone: setting one never touches another, and none is required. An
        /// instance may hold any mix of filled, empty and null slots.
        /// </summary>
        [Description("Custom51 field value")]
        public string Custom51 { get; set; }

        [Description("Custom52 field value")]
        public string Custom52 { get; set; }

        [Description("Custom53 field value")]
        public string Custom53 { get; set; }

        [Description("Custom54 field value")]
        public string Custom54 { get; set; }

        [Description("Custom55 field value")]
        public string Custom55 { get; set; }

        [Description("Custom56 field value")]
        public string Custom56 { get; set; }

        [Description("Custom57 field value")]
        public string Custom57 { get; set; }

        [Description("Custom58 field value")]
        public string Custom58 { get; set; }

        [Description("Custom59 field value")]
        public string Custom59 { get; set; }

        [Description("Custom60 field value")]
        public string Custom60 { get; set; }

        [Description("Custom61 field value")]
        public string Custom61 { get; set; }

        [Description("Custom62 field value")]
        public string Custom62 { get; set; }

        [Description("Custom63 field value")]
        public string Custom63 { get; set; }

        [Description("Custom64 field value")]
        public string Custom64 { get; set; }

        [Description("Custom65 field value")]
        public string Custom65 { get; set; }

        [Description("Custom66 field value")]
        public string Custom66 { get; set; }

        [Description("Custom67 field value")]
        public string Custom67 { get; set; }

        [Description("Custom68 field value")]
        public string Custom68 { get; set; }

        [Description("Custom69 field value")]
        public string Custom69 { get; set; }

        [Description("Custom70 field value")]
        public string Custom70 { get; set; }

        [Description("Custom71 field value")]
        public string Custom71 { get; set; }

        [Description("Custom72 field value")]
        public string Custom72 { get; set; }

        [Description("Custom73 field value")]
        public string Custom73 { get; set; }

        [Description("Custom74 field value")]
        public string Custom74 { get; set; }

        [Description("Custom75 field value")]
        public string Custom75 { get; set; }

        [Description("Custom76 field value")]
        public string Custom76 { get; set; }

        [Description("Custom77 field value")]
        public string Custom77 { get; set; }

        [Description("Custom78 field value")]
        public string Custom78 { get; set; }

        [Description("Custom79 field value")]
        public string Custom79 { get; set; }

        [Description("Custom80 field value")]
        public string Custom80 { get; set; }

        [Description("Custom81 field value")]
        public string Custom81 { get; set; }

        [Description("Custom82 field value")]
        public string Custom82 { get; set; }

        [Description("Custom83 field value")]
        public string Custom83 { get; set; }

        [Description("Custom84 field value")]
        public string Custom84 { get; set; }

        [Description("Custom85 field value")]
        public string Custom85 { get; set; }

        [Description("Custom86 field value")]
        public string Custom86 { get; set; }

        [Description("Custom87 field value")]
        public string Custom87 { get; set; }

        [Description("Custom88 field value")]
        public string Custom88 { get; set; }

        [Description("Custom89 field value")]
        public string Custom89 { get; set; }

        /// <summary>
        /// Custom90 is the last slot, so a ninety-first value has no place on this class. Adding
        /// Custom91 here would also add it to every derived type.
        /// </summary>
        [Description("Custom90 field value")]
        public string Custom90 { get; set; }
    }
}
