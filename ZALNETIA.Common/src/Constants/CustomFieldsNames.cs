/*
 * A fixed, ordered list of custom field column names for code that needs to name those columns in
 * turn.
 */
namespace ZALNETIA.Common.Constants
{
    public class CustomFieldsNames
    {
        /// <summary>
        /// The names jump from Custom20 to Custom31, so Custom21 to Custom30 are absent. The array
        /// holds 80 names, and Custom31 sits at index 20. Code that builds "Custom" + (i + 1) from
        /// an index gets the same name only for indexes 0 to 19.
        /// </summary>
        public static readonly string[] Array = { "Custom1", "Custom2", "Custom3", "Custom4", "Custom5", "Custom6", "Custom7",
            "Custom8", "Custom9", "Custom10", "Custom11", "Custom12", "Custom13", "Custom14", "Custom15", "Custom16", "Custom17",
            "Custom18", "Custom19", "Custom20", "Custom31", "Custom32", "Custom33", "Custom34", "Custom35", "Custom36", "Custom37",
            "Custom38", "Custom39", "Custom40", "Custom41", "Custom42", "Custom43", "Custom44", "Custom45", "Custom46", "Custom47",
            "Custom48", "Custom49", "Custom50", "Custom51", "Custom52", "Custom53", "Custom54", "Custom55", "Custom56", "Custom57",
            "Custom58", "Custom59", "Custom60", "Custom61", "Custom62", "Custom63", "Custom64", "Custom65", "Custom66", "Custom67",
            "Custom68", "Custom69", "Custom70", "Custom71", "Custom72", "Custom73", "Custom74", "Custom75", "Custom76", "Custom77",
            "Custom78", "Custom79", "Custom80", "Custom81", "Custom82", "Custom83", "Custom84", "Custom85", "Custom86", "Custom87",
            "Custom88", "Custom89", "Custom90" };
    }
}
