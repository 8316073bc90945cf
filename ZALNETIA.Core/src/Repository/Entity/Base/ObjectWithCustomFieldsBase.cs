/*
 * Abstract base for entities that carry ninety string custom fields, Custom1 through Custom90, all
 * held in one shared array. Each CustomN property reads and writes slot N-1 of CustomValues, so
 * the array and the named properties are two views of the same data. CustomValues creates its
 * array on first access, so any custom field can be read or written on a new object without setup.
 * The array property itself is excluded from ServiceStack OrmLite mapping and carries the
 * NotUpdatableField marker, while the ninety named properties carry no attributes.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.Base
{
    public abstract class ObjectWithCustomFieldsBase: IDbEntity, ICustomSpecificEntity
    {
        /// <summary>
        /// Backing array, null until CustomValues is first read or assigned. All ninety CustomN
        /// properties share this single array, which keeps them in step with CustomValues.
        /// </summary>
        private string[] _customValues;
        /// <summary>
        /// ServiceStack's Ignore keeps OrmLite from treating the whole array as a column, leaving
        /// the CustomN properties as the plain public properties for mapping.
        /// </summary>
        [NotUpdatableField]
        [Ignore]
        public string[] CustomValues
        {
            get
            {
                // A null field is replaced by a fresh array of 90 nulls, whether it was never set
                // or was set to null through the setter. Reading Custom5 on a new object therefore
                // allocates the array and returns null rather than throwing.
                _customValues = _customValues ?? new string[90];
                return _customValues;
            }
            // Stores the given array reference without copying, so later edits to the caller's
            // array show through CustomN and the reverse. A shorter array makes the higher CustomN
            // properties throw IndexOutOfRangeException. For example, a 10-element array serves
            // Custom1 to Custom10, and Custom11 fails on index 10. Elements past index 89 are
            // kept, but no property reaches them.
            set=>_customValues = value;
        }

        /// <summary>
        /// Each property maps its number minus one to an index: Custom1 uses index 0, Custom2 index
        /// 1, and so on. Both getter and setter go through CustomValues, so either one triggers the
        /// lazy creation.
        /// </summary>
        public string Custom1 { get => CustomValues[0]; set => CustomValues[0] = value; }
        public string Custom2 { get => CustomValues[1]; set => CustomValues[1] = value; }
        public string Custom3 { get => CustomValues[2]; set => CustomValues[2] = value; }
        public string Custom4 { get => CustomValues[3]; set => CustomValues[3] = value; }
        public string Custom5 { get => CustomValues[4]; set => CustomValues[4] = value; }
        public string Custom6 { get => CustomValues[5]; set => CustomValues[5] = value; }
        public string Custom7 { get => CustomValues[6]; set => CustomValues[6] = value; }
        public string Custom8 { get => CustomValues[7]; set => CustomValues[7] = value; }
        public string Custom9 { get => CustomValues[8]; set => CustomValues[8] = value; }
        public string Custom10 { get => CustomValues[9]; set => CustomValues[9] = value; }
        public string Custom11 { get => CustomValues[10]; set => CustomValues[10] = value; }
        public string Custom12 { get => CustomValues[11]; set => CustomValues[11] = value; }
        public string Custom13 { get => CustomValues[12]; set => CustomValues[12] = value; }
        public string Custom14 { get => CustomValues[13]; set => CustomValues[13] = value; }
        public string Custom15 { get => CustomValues[14]; set => CustomValues[14] = value; }
        public string Custom16 { get => CustomValues[15]; set => CustomValues[15] = value; }
        public string Custom17 { get => CustomValues[16]; set => CustomValues[16] = value; }
        public string Custom18 { get => CustomValues[17]; set => CustomValues[17] = value; }
        public string Custom19 { get => CustomValues[18]; set => CustomValues[18] = value; }
        /// <summary>
        /// Setting a field to null just clears its slot. Nothing distinguishes a field that was
        /// never set from one set to null.
        /// </summary>
        public string Custom20 { get => CustomValues[19]; set => CustomValues[19] = value; }
        public string Custom21 { get => CustomValues[20]; set => CustomValues[20] = value; }
        public string Custom22 { get => CustomValues[21]; set => CustomValues[21] = value; }
        public string Custom23 { get => CustomValues[22]; set => CustomValues[22] = value; }
        public string Custom24 { get => CustomValues[23]; set => CustomValues[23] = value; }
        public string Custom25 { get => CustomValues[24]; set => CustomValues[24] = value; }
        public string Custom26 { get => CustomValues[25]; set => CustomValues[25] = value; }
        public string Custom27 { get => CustomValues[26]; set => CustomValues[26] = value; }
        public string Custom28 { get => CustomValues[27]; set => CustomValues[27] = value; }
        public string Custom29 { get => CustomValues[28]; set => CustomValues[28] = value; }
        public string Custom30 { get => CustomValues[29]; set => CustomValues[29] = value; }
        public string Custom31 { get => CustomValues[30]; set => CustomValues[30] = value; }
        public string Custom32 { get => CustomValues[31]; set => CustomValues[31] = value; }
        public string Custom33 { get => CustomValues[32]; set => CustomValues[32] = value; }
        public string Custom34 { get => CustomValues[33]; set => CustomValues[33] = value; }
        public string Custom35 { get => CustomValues[34]; set => CustomValues[34] = value; }
        public string Custom36 { get => CustomValues[35]; set => CustomValues[35] = value; }
        public string Custom37 { get => CustomValues[36]; set => CustomValues[36] = value; }
        public string Custom38 { get => CustomValues[37]; set => CustomValues[37] = value; }
        public string Custom39 { get => CustomValues[38]; set => CustomValues[38] = value; }
        /// <summary>
        /// Custom40 sits at index 39. The pattern runs without gaps or repeats, so each of the 90
        /// slots has exactly one property.
        /// </summary>
        public string Custom40 { get => CustomValues[39]; set => CustomValues[39] = value; }
        public string Custom41 { get => CustomValues[40]; set => CustomValues[40] = value; }
        public string Custom42 { get => CustomValues[41]; set => CustomValues[41] = value; }
        public string Custom43 { get => CustomValues[42]; set => CustomValues[42] = value; }
        public string Custom44 { get => CustomValues[43]; set => CustomValues[43] = value; }
        public string Custom45 { get => CustomValues[44]; set => CustomValues[44] = value; }
        public string Custom46 { get => CustomValues[45]; set => CustomValues[45] = value; }
        public string Custom47 { get => CustomValues[46]; set => CustomValues[46] = value; }
        public string Custom48 { get => CustomValues[47]; set => CustomValues[47] = value; }
        public string Custom49 { get => CustomValues[48]; set => CustomValues[48] = value; }
        public string Custom50 { get => CustomValues[49]; set => CustomValues[49] = value; }
        public string Custom51 { get => CustomValues[50]; set => CustomValues[50] = value; }
        public string Custom52 { get => CustomValues[51]; set => CustomValues[51] = value; }
        public string Custom53 { get => CustomValues[52]; set => CustomValues[52] = value; }
        public string Custom54 { get => CustomValues[53]; set => CustomValues[53] = value; }
        public string Custom55 { get => CustomValues[54]; set => CustomValues[54] = value; }
        public string Custom56 { get => CustomValues[55]; set => CustomValues[55] = value; }
        public string Custom57 { get => CustomValues[56]; set => CustomValues[56] = value; }
        public string Custom58 { get => CustomValues[57]; set => CustomValues[57] = value; }
        public string Custom59 { get => CustomValues[58]; set => CustomValues[58] = value; }
        public string Custom60 { get => CustomValues[59]; set => CustomValues[59] = value; }
        public string Custom61 { get => CustomValues[60]; set => CustomValues[60] = value; }
        public string Custom62 { get => CustomValues[61]; set => CustomValues[61] = value; }
        public string Custom63 { get => CustomValues[62]; set => CustomValues[62] = value; }
        public string Custom64 { get => CustomValues[63]; set => CustomValues[63] = value; }
        public string Custom65 { get => CustomValues[64]; set => CustomValues[64] = value; }
        public string Custom66 { get => CustomValues[65]; set => CustomValues[65] = value; }
        public string Custom67 { get => CustomValues[66]; set => CustomValues[66] = value; }
        public string Custom68 { get => CustomValues[67]; set => CustomValues[67] = value; }
        public string Custom69 { get => CustomValues[68]; set => CustomValues[68] = value; }
        public string Custom70 { get => CustomValues[69]; set => CustomValues[69] = value; }
        public string Custom71 { get => CustomValues[70]; set => CustomValues[70] = value; }
        public string Custom72 { get => CustomValues[71]; set => CustomValues[71] = value; }
        public string Custom73 { get => CustomValues[72]; set => CustomValues[72] = value; }
        public string Custom74 { get => CustomValues[73]; set => CustomValues[73] = value; }
        public string Custom75 { get => CustomValues[74]; set => CustomValues[74] = value; }
        public string Custom76 { get => CustomValues[75]; set => CustomValues[75] = value; }
        public string Custom77 { get => CustomValues[76]; set => CustomValues[76] = value; }
        public string Custom78 { get => CustomValues[77]; set => CustomValues[77] = value; }
        public string Custom79 { get => CustomValues[78]; set => CustomValues[78] = value; }
        public string Custom80 { get => CustomValues[79]; set => CustomValues[79] = value; }
        public string Custom81 { get => CustomValues[80]; set => CustomValues[80] = value; }
        public string Custom82 { get => CustomValues[81]; set => CustomValues[81] = value; }
        public string Custom83 { get => CustomValues[82]; set => CustomValues[82] = value; }
        public string Custom84 { get => CustomValues[83]; set => CustomValues[83] = value; }
        public string Custom85 { get => CustomValues[84]; set => CustomValues[84] = value; }
        public string Custom86 { get => CustomValues[85]; set => CustomValues[85] = value; }
        public string Custom87 { get => CustomValues[86]; set => CustomValues[86] = value; }
        public string Custom88 { get => CustomValues[87]; set => CustomValues[87] = value; }
        public string Custom89 { get => CustomValues[88]; set => CustomValues[88] = value; }
        /// <summary>
        /// Custom90 uses index 89, the last slot of the default 90-element array. A Custom91 would
        /// also need the default size in the CustomValues getter raised, or index 90 would throw.
        /// </summary>
        public string Custom90 { get => CustomValues[89]; set => CustomValues[89] = value; }
    }
}
