/*
 * Gives derived entities ninety string slots for user-defined values. The slots live in one array
 * that is created on first read, and Custom1 through Custom90 are named views onto it. Every
 * wrapper reads and writes through the CustomValues getter, so touching any CustomN allocates the
 * array if none exists yet. The wrappers and CustomValues share one storage at all times, so
 * replacing the array through the setter changes what every wrapper sees.
 */
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class CustomSpecificDomainEntityBase : ICustomSpecificDomainEntity
    {
        /// <summary>
        /// Backing array. It stays null until the first get or a set, and the getter treats null as
        /// the signal to allocate.
        /// </summary>
        private string[] _customValues;
        /// <summary>
        /// User-specific fields for the Project. Keep the number of fields in each structure small.
        /// </summary>
        [NonAuditable]
        public string[] CustomValues
        {
            // The null-coalescing assignment creates the array only on the first read, stores it,
            // and returns that same instance on later reads. Example: on a new entity, reading
            // Custom5 allocates 90 null strings and returns element 4, which is null. If the
            // setter has stored null, the next read builds a fresh, all-null 90-slot array, so any
            // values held before are gone.
            get { return _customValues ?? (_customValues = new string[90]); }
            // Stores the given reference as is, with no length check and no copy. Arrays are
            // reference types, so writes through CustomN show up in the caller's array and the
            // other way round. With a shorter array the higher wrappers fail: with 10 elements,
            // Custom11 reads index 10 and throws IndexOutOfRangeException. With a longer array the
            // extra elements can be reached only through CustomValues.
            set { _customValues = value; }
        }
        #region CustomValues wrappers

        /// <summary>
        /// Each CustomN maps to index N - 1: Custom1 is element 0 and Custom45 is element 44. Even
        /// a plain read runs the CustomValues getter, so it can allocate the array.
        /// </summary>
        public string Custom1 { get { return CustomValues[0]; } set { CustomValues[0] = value; } }
        public string Custom2 { get { return CustomValues[1]; } set { CustomValues[1] = value; } }
        public string Custom3 { get { return CustomValues[2]; } set { CustomValues[2] = value; } }
        public string Custom4 { get { return CustomValues[3]; } set { CustomValues[3] = value; } }
        public string Custom5 { get { return CustomValues[4]; } set { CustomValues[4] = value; } }
        public string Custom6 { get { return CustomValues[5]; } set { CustomValues[5] = value; } }
        public string Custom7 { get { return CustomValues[6]; } set { CustomValues[6] = value; } }
        public string Custom8 { get { return CustomValues[7]; } set { CustomValues[7] = value; } }
        public string Custom9 { get { return CustomValues[8]; } set { CustomValues[8] = value; } }
        public string Custom10 { get { return CustomValues[9]; } set { CustomValues[9] = value; } }
        public string Custom11 { get { return CustomValues[10]; } set { CustomValues[10] = value; } }
        public string Custom12 { get { return CustomValues[11]; } set { CustomValues[11] = value; } }
        public string Custom13 { get { return CustomValues[12]; } set { CustomValues[12] = value; } }
        public string Custom14 { get { return CustomValues[13]; } set { CustomValues[13] = value; } }
        public string Custom15 { get { return CustomValues[14]; } set { CustomValues[14] = value; } }
        public string Custom16 { get { return CustomValues[15]; } set { CustomValues[15] = value; } }
        public string Custom17 { get { return CustomValues[16]; } set { CustomValues[16] = value; } }
        public string Custom18 { get { return CustomValues[17]; } set { CustomValues[17] = value; } }
        public string Custom19 { get { return CustomValues[18]; } set { CustomValues[18] = value; } }
        public string Custom20 { get { return CustomValues[19]; } set { CustomValues[19] = value; } }
        public string Custom21 { get { return CustomValues[20]; } set { CustomValues[20] = value; } }
        public string Custom22 { get { return CustomValues[21]; } set { CustomValues[21] = value; } }
        public string Custom23 { get { return CustomValues[22]; } set { CustomValues[22] = value; } }
        public string Custom24 { get { return CustomValues[23]; } set { CustomValues[23] = value; } }
        public string Custom25 { get { return CustomValues[24]; } set { CustomValues[24] = value; } }
        public string Custom26 { get { return CustomValues[25]; } set { CustomValues[25] = value; } }
        public string Custom27 { get { return CustomValues[26]; } set { CustomValues[26] = value; } }
        public string Custom28 { get { return CustomValues[27]; } set { CustomValues[27] = value; } }
        public string Custom29 { get { return CustomValues[28]; } set { CustomValues[28] = value; } }
        public string Custom30 { get { return CustomValues[29]; } set { CustomValues[29] = value; } }
        public string Custom31 { get { return CustomValues[30]; } set { CustomValues[30] = value; } }
        public string Custom32 { get { return CustomValues[31]; } set { CustomValues[31] = value; } }
        public string Custom33 { get { return CustomValues[32]; } set { CustomValues[32] = value; } }
        public string Custom34 { get { return CustomValues[33]; } set { CustomValues[33] = value; } }
        public string Custom35 { get { return CustomValues[34]; } set { CustomValues[34] = value; } }
        public string Custom36 { get { return CustomValues[35]; } set { CustomValues[35] = value; } }
        public string Custom37 { get { return CustomValues[36]; } set { CustomValues[36] = value; } }
        public string Custom38 { get { return CustomValues[37]; } set { CustomValues[37] = value; } }
        public string Custom39 { get { return CustomValues[38]; } set { CustomValues[38] = value; } }
        public string Custom40 { get { return CustomValues[39]; } set { CustomValues[39] = value; } }
        public string Custom41 { get { return CustomValues[40]; } set { CustomValues[40] = value; } }
        public string Custom42 { get { return CustomValues[41]; } set { CustomValues[41] = value; } }
        public string Custom43 { get { return CustomValues[42]; } set { CustomValues[42] = value; } }
        public string Custom44 { get { return CustomValues[43]; } set { CustomValues[43] = value; } }
        public string Custom45 { get { return CustomValues[44]; } set { CustomValues[44] = value; } }
        public string Custom46 { get { return CustomValues[45]; } set { CustomValues[45] = value; } }
        public string Custom47 { get { return CustomValues[46]; } set { CustomValues[46] = value; } }
        public string Custom48 { get { return CustomValues[47]; } set { CustomValues[47] = value; } }
        public string Custom49 { get { return CustomValues[48]; } set { CustomValues[48] = value; } }
        public string Custom50 { get { return CustomValues[49]; } set { CustomValues[49] = value; } }
        public string Custom51 { get { return CustomValues[50]; } set { CustomValues[50] = value; } }
        public string Custom52 { get { return CustomValues[51]; } set { CustomValues[51] = value; } }
        public string Custom53 { get { return CustomValues[52]; } set { CustomValues[52] = value; } }
        public string Custom54 { get { return CustomValues[53]; } set { CustomValues[53] = value; } }
        public string Custom55 { get { return CustomValues[54]; } set { CustomValues[54] = value; } }
        public string Custom56 { get { return CustomValues[55]; } set { CustomValues[55] = value; } }
        public string Custom57 { get { return CustomValues[56]; } set { CustomValues[56] = value; } }
        public string Custom58 { get { return CustomValues[57]; } set { CustomValues[57] = value; } }
        public string Custom59 { get { return CustomValues[58]; } set { CustomValues[58] = value; } }
        public string Custom60 { get { return CustomValues[59]; } set { CustomValues[59] = value; } }
        public string Custom61 { get { return CustomValues[60]; } set { CustomValues[60] = value; } }
        public string Custom62 { get { return CustomValues[61]; } set { CustomValues[61] = value; } }
        public string Custom63 { get { return CustomValues[62]; } set { CustomValues[62] = value; } }
        public string Custom64 { get { return CustomValues[63]; } set { CustomValues[63] = value; } }
        public string Custom65 { get { return CustomValues[64]; } set { CustomValues[64] = value; } }
        public string Custom66 { get { return CustomValues[65]; } set { CustomValues[65] = value; } }
        public string Custom67 { get { return CustomValues[66]; } set { CustomValues[66] = value; } }
        public string Custom68 { get { return CustomValues[67]; } set { CustomValues[67] = value; } }
        public string Custom69 { get { return CustomValues[68]; } set { CustomValues[68] = value; } }
        public string Custom70 { get { return CustomValues[69]; } set { CustomValues[69] = value; } }
        public string Custom71 { get { return CustomValues[70]; } set { CustomValues[70] = value; } }
        public string Custom72 { get { return CustomValues[71]; } set { CustomValues[71] = value; } }
        public string Custom73 { get { return CustomValues[72]; } set { CustomValues[72] = value; } }
        public string Custom74 { get { return CustomValues[73]; } set { CustomValues[73] = value; } }
        public string Custom75 { get { return CustomValues[74]; } set { CustomValues[74] = value; } }
        public string Custom76 { get { return CustomValues[75]; } set { CustomValues[75] = value; } }
        public string Custom77 { get { return CustomValues[76]; } set { CustomValues[76] = value; } }
        public string Custom78 { get { return CustomValues[77]; } set { CustomValues[77] = value; } }
        public string Custom79 { get { return CustomValues[78]; } set { CustomValues[78] = value; } }
        public string Custom80 { get { return CustomValues[79]; } set { CustomValues[79] = value; } }
        public string Custom81 { get { return CustomValues[80]; } set { CustomValues[80] = value; } }
        public string Custom82 { get { return CustomValues[81]; } set { CustomValues[81] = value; } }
        public string Custom83 { get { return CustomValues[82]; } set { CustomValues[82] = value; } }
        public string Custom84 { get { return CustomValues[83]; } set { CustomValues[83] = value; } }
        public string Custom85 { get { return CustomValues[84]; } set { CustomValues[84] = value; } }
        public string Custom86 { get { return CustomValues[85]; } set { CustomValues[85] = value; } }
        public string Custom87 { get { return CustomValues[86]; } set { CustomValues[86] = value; } }
        public string Custom88 { get { return CustomValues[87]; } set { CustomValues[87] = value; } }
        public string Custom89 { get { return CustomValues[88]; } set { CustomValues[88] = value; } }
        /// <summary>
        /// Index 89 is the last slot of the default 90-element array. A Custom91 wrapper would read
        /// index 90, which throws unless the allocation size in the getter is raised as well.
        /// </summary>
        public string Custom90 { get { return CustomValues[89]; } set { CustomValues[89] = value; } }
        #endregion
    }
}
