/*
 * Holds two sets of 90 string slots, one for values and one for their names, for DataContract
 * serialization. Each set is exposed both as a whole ArrayOfString member and as ninety numbered
 * properties. Each CustomN reads and writes slot N-1 of CustomFields, and each CustomFieldNameN
 * reads and writes slot N-1 of CustomFieldNames. Both go through the array property's getter,
 * never the backing field. That getter is the one shared rule: a null array, or one whose Count is
 * not 90, is replaced by a fresh 90-slot array before use, so no setup or call order is needed.
 */
using System.Runtime.Serialization;

using welvoDor.Service.Entity.Common.DataObjects.Interfaces;
using welvoDor.Service.Entity.Common.DTO.Types;

namespace welvoDor.Service.Entity.DataObjects
{
    /// <summary>
    /// The contract namespace applies to every member element below. Changing it changes the XML
    /// that instances produce and the XML they accept on reading, so peers built against the
    /// current value would no longer match.
    /// </summary>
    [DataContract(Namespace="http://www.vendor.example/")]
    public class Custom : IHasCustom
    {
        /// <summary>
        /// Does no setup, so both backing fields stay null until a getter first runs. The lazy
        /// getters below make that enough. They also cover instances that DataContractSerializer
        /// creates without running any constructor, where field initializers would not run either.
        /// </summary>
        public Custom()
        {

        }

        #region " Objects "

        /// <summary>
        /// Backing store for the value slots. It can hold null or an array of any length, because
        /// only the CustomFields getter checks the size. Every numbered value property reaches it
        /// only through that getter.
        /// </summary>
        private ArrayOfString _customFields;
        /// <summary>
        /// No Order is given, so this member falls in the unordered group that
        /// DataContractSerializer writes before every member carrying an Order. That puts the whole
        /// array ahead of Custom1 through Custom90. EmitDefaultValue keeps its default here, and
        /// the getter never returns null, so the array is always written.
        /// </summary>
        [DataMember(Name="CustomFields")]
        public ArrayOfString CustomFields
        {
            // Reading can change state, because the getter swaps out a missing or wrongly sized
            // array. Example: after CustomFields is set to an array with 50 entries, the next read
            // sees Count 50 and stores a new 90-slot array in its place. It returns that new
            // array, so the 50 assigned values are no longer reachable through this class.
            get
            {
                // The test is an exact match on 90, not a minimum. Count 89 and Count 91 are both
                // replaced, while Count 90 is returned untouched even if every slot is null.
                if (_customFields == null || _customFields.Count != 90)
                {
                    // The assignment expression stores the new array and returns it in one step,
                    // so the next read finds Count 90 and returns the same instance. The new array
                    // is built from string[90], whose entries all start null, so every numbered
                    // property reads null until written. A caller still holding the discarded
                    // array will not see later writes.
                    return _customFields = new ArrayOfString(new string[90]);
                }
                return _customFields;
            }
            // Stores the value as given, with no size or null check. A null or wrongly sized value
            // is only dealt with on the next read, which discards it as described above.
            set => _customFields = value;
        }

        /// <summary>
        /// Backing store for the name slots, kept apart from the value slots. Nothing here ties the
        /// two arrays together except the index convention: CustomFieldNameN and CustomN both use
        /// index N-1, so slot 4 of each belongs to CustomFieldName5 and Custom5.
        /// </summary>
        private ArrayOfString _customFieldNames;
        /// <summary>
        /// Like CustomFields, this member has no Order and is always written, because the getter
        /// never yields null. None of the per-slot name members below has an Order either, so the
        /// whole name array and its ninety per-slot members all share the unordered group, sorted
        /// by name.
        /// </summary>
        [DataMember(Name="CustomFieldNames")]
        public ArrayOfString CustomFieldNames
        {
            // Applies the same rule as the CustomFields getter, but independently. Replacing a
            // wrongly sized name array leaves the value array alone and the other way round, so
            // the two can hold different instances with different histories.
            get
            {
                if (_customFieldNames == null || _customFieldNames.Count != 90)
                {
                    return _customFieldNames = new ArrayOfString(new string[90]);
                }
                return _customFieldNames;
            }
            // Holds whatever is assigned until the next read. For example, an ArrayOfString of 90
            // entries assigned here becomes the storage that CustomFieldName1 through
            // CustomFieldName90 read and write.
            set => _customFieldNames = value;
        }

        #endregion
        #region " Custom Fields "

        /// <summary>
        /// Custom1 is slot 0 of CustomFields, and the pattern of CustomN mapping to index N-1 holds
        /// for all ninety members; for example, Custom37 uses index 36. Order=1 makes this the
        /// first ordered member, so it is written after CustomFields and every name member.
        /// EmitDefaultValue=false omits it entirely when the slot is null.
        /// </summary>
        [DataMember(Name="Custom1", Order=1, EmitDefaultValue=false)]
        public string Custom1
        {
            // Reads through the CustomFields property rather than the field. On a new instance
            // this first read allocates the 90-slot array and returns null from slot 0.
            get => CustomFields[0];
            // Writes also go through the getter. If the stored array has the wrong size, it is
            // replaced first and the value lands in the new array. So setting Custom1 after
            // assigning a 50-entry array leaves slot 0 as the only non-null slot.
            set => CustomFields[0] = value;
        }

        /// <summary>
        /// Shares the same array instance as Custom1 but uses a different slot, so writing Custom2
        /// touches only index 1. The array's indexer and this property are two routes to one
        /// storage location.
        /// </summary>
        [DataMember(Name="Custom2", Order=2, EmitDefaultValue=false)]
        public string Custom2
        {
            get => CustomFields[1];
            set => CustomFields[1] = value;
        }

        [DataMember(Name="Custom3", Order=3, EmitDefaultValue=false)]
        public string Custom3
        {
            get => CustomFields[2];
            set => CustomFields[2] = value;
        }

        [DataMember(Name="Custom4", Order=4, EmitDefaultValue=false)]
        public string Custom4
        {
            get => CustomFields[3];
            set => CustomFields[3] = value;
        }

        /// <summary>
        /// When reading XML, DataContractSerializer sets members in contract order, so CustomFields
        /// is assigned before any numbered value member. A Custom5 element present in the input
        /// then overwrites slot 4 of that array. If Custom5 is absent, as it is whenever it was
        /// null on writing, slot 4 keeps whatever the CustomFields element carried.
        /// </summary>
        [DataMember(Name="Custom5", Order=5, EmitDefaultValue=false)]
        public string Custom5
        {
            get => CustomFields[4];
            set => CustomFields[4] = value;
        }

        [DataMember(Name="Custom6", Order=6, EmitDefaultValue=false)]
        public string Custom6
        {
            get => CustomFields[5];
            set => CustomFields[5] = value;
        }

        [DataMember(Name="Custom7", Order=7, EmitDefaultValue=false)]
        public string Custom7
        {
            get => CustomFields[6];
            set => CustomFields[6] = value;
        }

        [DataMember(Name="Custom8", Order=8, EmitDefaultValue=false)]
        public string Custom8
        {
            get => CustomFields[7];
            set => CustomFields[7] = value;
        }

        [DataMember(Name="Custom9", Order=9, EmitDefaultValue=false)]
        public string Custom9
        {
            get => CustomFields[8];
            set => CustomFields[8] = value;
        }

        /// <summary>
        /// Order values here run from 1 to 90 and are unique, so the serializer places Custom10
        /// after Custom9 by number. Without Order, sorting by name would have put Custom10 right
        /// after Custom1.
        /// </summary>
        [DataMember(Name="Custom10", Order=10, EmitDefaultValue=false)]
        public string Custom10
        {
            get => CustomFields[9];
            set => CustomFields[9] = value;
        }

        [DataMember(Name="Custom11", Order=11, EmitDefaultValue=false)]
        public string Custom11
        {
            get => CustomFields[10];
            set => CustomFields[10] = value;
        }

        [DataMember(Name="Custom12", Order=12, EmitDefaultValue=false)]
        public string Custom12
        {
            get => CustomFields[11];
            set => CustomFields[11] = value;
        }

        [DataMember(Name="Custom13", Order=13, EmitDefaultValue=false)]
        public string Custom13
        {
            get => CustomFields[12];
            set => CustomFields[12] = value;
        }

        [DataMember(Name="Custom14", Order=14, EmitDefaultValue=false)]
        public string Custom14
        {
            get => CustomFields[13];
            set => CustomFields[13] = value;
        }

        /// <summary>
        /// The element name comes from the Name in the attribute, not from the property name.
        /// Renaming the property leaves the Custom15 element unchanged, while editing Name or Order
        /// changes the contract.
        /// </summary>
        [DataMember(Name="Custom15", Order=15, EmitDefaultValue=false)]
        public string Custom15
        {
            get => CustomFields[14];
            set => CustomFields[14] = value;
        }

        [DataMember(Name="Custom16", Order=16, EmitDefaultValue=false)]
        public string Custom16
        {
            get => CustomFields[15];
            set => CustomFields[15] = value;
        }

        [DataMember(Name="Custom17", Order=17, EmitDefaultValue=false)]
        public string Custom17
        {
            get => CustomFields[16];
            set => CustomFields[16] = value;
        }

        [DataMember(Name="Custom18", Order=18, EmitDefaultValue=false)]
        public string Custom18
        {
            get => CustomFields[17];
            set => CustomFields[17] = value;
        }

        [DataMember(Name="Custom19", Order=19, EmitDefaultValue=false)]
        public string Custom19
        {
            get => CustomFields[18];
            set => CustomFields[18] = value;
        }

        /// <summary>
        /// Index 19 is one less than the number in the name. The Name, the Order and the index are
        /// three separate literals that have to agree by hand when members are added or moved.
        /// </summary>
        [DataMember(Name="Custom20", Order=20, EmitDefaultValue=false)]
        public string Custom20
        {
            get => CustomFields[19];
            set => CustomFields[19] = value;
        }

        [DataMember(Name="Custom21", Order=21, EmitDefaultValue=false)]
        public string Custom21
        {
            get => CustomFields[20];
            set => CustomFields[20] = value;
        }

        [DataMember(Name="Custom22", Order=22, EmitDefaultValue=false)]
        public string Custom22
        {
            get => CustomFields[21];
            set => CustomFields[21] = value;
        }

        [DataMember(Name="Custom23", Order=23, EmitDefaultValue=false)]
        public string Custom23
        {
            get => CustomFields[22];
            set => CustomFields[22] = value;
        }

        [DataMember(Name="Custom24", Order=24, EmitDefaultValue=false)]
        public string Custom24
        {
            get => CustomFields[23];
            set => CustomFields[23] = value;
        }

        /// <summary>
        /// With only Custom25 set to a non-null string, serialization writes the full CustomFields
        /// array holding that string at index 24. Later it writes a single Custom25 element with
        /// the same string, while the other 89 numbered value elements are left out.
        /// </summary>
        [DataMember(Name="Custom25", Order=25, EmitDefaultValue=false)]
        public string Custom25
        {
            get => CustomFields[24];
            set => CustomFields[24] = value;
        }

        [DataMember(Name="Custom26", Order=26, EmitDefaultValue=false)]
        public string Custom26
        {
            get => CustomFields[25];
            set => CustomFields[25] = value;
        }

        [DataMember(Name="Custom27", Order=27, EmitDefaultValue=false)]
        public string Custom27
        {
            get => CustomFields[26];
            set => CustomFields[26] = value;
        }

        [DataMember(Name="Custom28", Order=28, EmitDefaultValue=false)]
        public string Custom28
        {
            get => CustomFields[27];
            set => CustomFields[27] = value;
        }

        [DataMember(Name="Custom29", Order=29, EmitDefaultValue=false)]
        public string Custom29
        {
            get => CustomFields[28];
            set => CustomFields[28] = value;
        }

        /// <summary>
        /// Code that writes CustomFields[29] directly and code that sets Custom30 see each other's
        /// changes. That holds only as long as no wrongly sized array is assigned in between,
        /// because the replacement on the next read would drop both.
        /// </summary>
        [DataMember(Name="Custom30", Order=30, EmitDefaultValue=false)]
        public string Custom30
        {
            get => CustomFields[29];
            set => CustomFields[29] = value;
        }

        [DataMember(Name="Custom31", Order=31, EmitDefaultValue=false)]
        public string Custom31
        {
            get => CustomFields[30];
            set => CustomFields[30] = value;
        }

        [DataMember(Name="Custom32", Order=32, EmitDefaultValue=false)]
        public string Custom32
        {
            get => CustomFields[31];
            set => CustomFields[31] = value;
        }

        [DataMember(Name="Custom33", Order=33, EmitDefaultValue=false)]
        public string Custom33
        {
            get => CustomFields[32];
            set => CustomFields[32] = value;
        }

        [DataMember(Name="Custom34", Order=34, EmitDefaultValue=false)]
        public string Custom34
        {
            get => CustomFields[33];
            set => CustomFields[33] = value;
        }

        [DataMember(Name="Custom35", Order=35, EmitDefaultValue=false)]
        public string Custom35
        {
            get => CustomFields[34];
            set => CustomFields[34] = value;
        }

        [DataMember(Name="Custom36", Order=36, EmitDefaultValue=false)]
        public string Custom36
        {
            get => CustomFields[35];
            set => CustomFields[35] = value;
        }

        [DataMember(Name="Custom37", Order=37, EmitDefaultValue=false)]
        public string Custom37
        {
            get => CustomFields[36];
            set => CustomFields[36] = value;
        }

        [DataMember(Name="Custom38", Order=38, EmitDefaultValue=false)]
        public string Custom38
        {
            get => CustomFields[37];
            set => CustomFields[37] = value;
        }

        [DataMember(Name="Custom39", Order=39, EmitDefaultValue=false)]
        public string Custom39
        {
            get => CustomFields[38];
            set => CustomFields[38] = value;
        }

        /// <summary>
        /// Reading Custom40 on an object whose CustomFields was last set to null creates a new
        /// array and returns null, rather than failing on the null field.
        /// </summary>
        [DataMember(Name="Custom40", Order=40, EmitDefaultValue=false)]
        public string Custom40
        {
            get => CustomFields[39];
            set => CustomFields[39] = value;
        }

        [DataMember(Name="Custom41", Order=41, EmitDefaultValue=false)]
        public string Custom41
        {
            get => CustomFields[40];
            set => CustomFields[40] = value;
        }

        [DataMember(Name="Custom42", Order=42, EmitDefaultValue=false)]
        public string Custom42
        {
            get => CustomFields[41];
            set => CustomFields[41] = value;
        }

        [DataMember(Name="Custom43", Order=43, EmitDefaultValue=false)]
        public string Custom43
        {
            get => CustomFields[42];
            set => CustomFields[42] = value;
        }

        [DataMember(Name="Custom44", Order=44, EmitDefaultValue=false)]
        public string Custom44
        {
            get => CustomFields[43];
            set => CustomFields[43] = value;
        }

        /// <summary>
        /// Only a null slot is left out of the output. Any other string set here produces a
        /// Custom45 element in addition to its copy inside the CustomFields array.
        /// </summary>
        [DataMember(Name="Custom45", Order=45, EmitDefaultValue=false)]
        public string Custom45
        {
            get => CustomFields[44];
            set => CustomFields[44] = value;
        }

        [DataMember(Name="Custom46", Order=46, EmitDefaultValue=false)]
        public string Custom46
        {
            get => CustomFields[45];
            set => CustomFields[45] = value;
        }

        [DataMember(Name="Custom47", Order=47, EmitDefaultValue=false)]
        public string Custom47
        {
            get => CustomFields[46];
            set => CustomFields[46] = value;
        }

        [DataMember(Name="Custom48", Order=48, EmitDefaultValue=false)]
        public string Custom48
        {
            get => CustomFields[47];
            set => CustomFields[47] = value;
        }

        [DataMember(Name="Custom49", Order=49, EmitDefaultValue=false)]
        public string Custom49
        {
            get => CustomFields[48];
            set => CustomFields[48] = value;
        }

        /// <summary>
        /// The interface this class implements exposes only CustomFields and CustomFieldNames. Code
        /// working through the interface reaches this slot as index 49, while this property is
        /// reachable only through the concrete type.
        /// </summary>
        [DataMember(Name="Custom50", Order=50, EmitDefaultValue=false)]
        public string Custom50
        {
            get => CustomFields[49];
            set => CustomFields[49] = value;
        }

        [DataMember(Name="Custom51", Order=51, EmitDefaultValue=false)]
        public string Custom51
        {
            get => CustomFields[50];
            set => CustomFields[50] = value;
        }

        [DataMember(Name="Custom52", Order=52, EmitDefaultValue=false)]
        public string Custom52
        {
            get => CustomFields[51];
            set => CustomFields[51] = value;
        }

        [DataMember(Name="Custom53", Order=53, EmitDefaultValue=false)]
        public string Custom53
        {
            get => CustomFields[52];
            set => CustomFields[52] = value;
        }

        [DataMember(Name="Custom54", Order=54, EmitDefaultValue=false)]
        public string Custom54
        {
            get => CustomFields[53];
            set => CustomFields[53] = value;
        }

        /// <summary>
        /// A null result from Custom55 means either that slot 54 was never written in the current
        /// array, or that this very read just replaced a missing or wrongly sized array.
        /// </summary>
        [DataMember(Name="Custom55", Order=55, EmitDefaultValue=false)]
        public string Custom55
        {
            get => CustomFields[54];
            set => CustomFields[54] = value;
        }

        [DataMember(Name="Custom56", Order=56, EmitDefaultValue=false)]
        public string Custom56
        {
            get => CustomFields[55];
            set => CustomFields[55] = value;
        }

        [DataMember(Name="Custom57", Order=57, EmitDefaultValue=false)]
        public string Custom57
        {
            get => CustomFields[56];
            set => CustomFields[56] = value;
        }

        [DataMember(Name="Custom58", Order=58, EmitDefaultValue=false)]
        public string Custom58
        {
            get => CustomFields[57];
            set => CustomFields[57] = value;
        }

        [DataMember(Name="Custom59", Order=59, EmitDefaultValue=false)]
        public string Custom59
        {
            get => CustomFields[58];
            set => CustomFields[58] = value;
        }

        /// <summary>
        /// Like every numbered value property, this one holds no state of its own. Custom60 is
        /// whatever index 59 of the current array holds, so replacing the array changes what it
        /// returns without any write to Custom60.
        /// </summary>
        [DataMember(Name="Custom60", Order=60, EmitDefaultValue=false)]
        public string Custom60
        {
            get => CustomFields[59];
            set => CustomFields[59] = value;
        }

        [DataMember(Name="Custom61", Order=61, EmitDefaultValue=false)]
        public string Custom61
        {
            get => CustomFields[60];
            set => CustomFields[60] = value;
        }

        [DataMember(Name="Custom62", Order=62, EmitDefaultValue=false)]
        public string Custom62
        {
            get => CustomFields[61];
            set => CustomFields[61] = value;
        }

        [DataMember(Name="Custom63", Order=63, EmitDefaultValue=false)]
        public string Custom63
        {
            get => CustomFields[62];
            set => CustomFields[62] = value;
        }

        [DataMember(Name="Custom64", Order=64, EmitDefaultValue=false)]
        public string Custom64
        {
            get => CustomFields[63];
            set => CustomFields[63] = value;
        }

        [DataMember(Name="Custom65", Order=65, EmitDefaultValue=false)]
        public string Custom65
        {
            get => CustomFields[64];
            set => CustomFields[64] = value;
        }

        [DataMember(Name="Custom66", Order=66, EmitDefaultValue=false)]
        public string Custom66
        {
            get => CustomFields[65];
            set => CustomFields[65] = value;
        }

        [DataMember(Name="Custom67", Order=67, EmitDefaultValue=false)]
        public string Custom67
        {
            get => CustomFields[66];
            set => CustomFields[66] = value;
        }

        [DataMember(Name="Custom68", Order=68, EmitDefaultValue=false)]
        public string Custom68
        {
            get => CustomFields[67];
            set => CustomFields[67] = value;
        }

        [DataMember(Name="Custom69", Order=69, EmitDefaultValue=false)]
        public string Custom69
        {
            get => CustomFields[68];
            set => CustomFields[68] = value;
        }

        /// <summary>
        /// A value property and a name property never share an array. Custom70 writes
        /// CustomFields[69] and CustomFieldName70 writes CustomFieldNames[69], so setting one
        /// leaves the other null until it is set too.
        /// </summary>
        [DataMember(Name="Custom70", Order=70, EmitDefaultValue=false)]
        public string Custom70
        {
            get => CustomFields[69];
            set => CustomFields[69] = value;
        }

        [DataMember(Name="Custom71", Order=71, EmitDefaultValue=false)]
        public string Custom71
        {
            get => CustomFields[70];
            set => CustomFields[70] = value;
        }

        [DataMember(Name="Custom72", Order=72, EmitDefaultValue=false)]
        public string Custom72
        {
            get => CustomFields[71];
            set => CustomFields[71] = value;
        }

        [DataMember(Name="Custom73", Order=73, EmitDefaultValue=false)]
        public string Custom73
        {
            get => CustomFields[72];
            set => CustomFields[72] = value;
        }

        [DataMember(Name="Custom74", Order=74, EmitDefaultValue=false)]
        public string Custom74
        {
            get => CustomFields[73];
            set => CustomFields[73] = value;
        }

        /// <summary>
        /// The numeric sequence depends on every Order being distinct. Members that share an Order
        /// are sorted by name among themselves.
        /// </summary>
        [DataMember(Name="Custom75", Order=75, EmitDefaultValue=false)]
        public string Custom75
        {
            get => CustomFields[74];
            set => CustomFields[74] = value;
        }

        [DataMember(Name="Custom76", Order=76, EmitDefaultValue=false)]
        public string Custom76
        {
            get => CustomFields[75];
            set => CustomFields[75] = value;
        }

        [DataMember(Name="Custom77", Order=77, EmitDefaultValue=false)]
        public string Custom77
        {
            get => CustomFields[76];
            set => CustomFields[76] = value;
        }

        [DataMember(Name="Custom78", Order=78, EmitDefaultValue=false)]
        public string Custom78
        {
            get => CustomFields[77];
            set => CustomFields[77] = value;
        }

        [DataMember(Name="Custom79", Order=79, EmitDefaultValue=false)]
        public string Custom79
        {
            get => CustomFields[78];
            set => CustomFields[78] = value;
        }

        /// <summary>
        /// Both the setter and the getter resolve CustomFields on every call. A get right after a
        /// set can therefore return null if a wrongly sized array was assigned in between: the set
        /// went into the old array, and the get reads a fresh one.
        /// </summary>
        [DataMember(Name="Custom80", Order=80, EmitDefaultValue=false)]
        public string Custom80
        {
            get => CustomFields[79];
            set => CustomFields[79] = value;
        }

        [DataMember(Name="Custom81", Order=81, EmitDefaultValue=false)]
        public string Custom81
        {
            get => CustomFields[80];
            set => CustomFields[80] = value;
        }

        [DataMember(Name="Custom82", Order=82, EmitDefaultValue=false)]
        public string Custom82
        {
            get => CustomFields[81];
            set => CustomFields[81] = value;
        }

        [DataMember(Name="Custom83", Order=83, EmitDefaultValue=false)]
        public string Custom83
        {
            get => CustomFields[82];
            set => CustomFields[82] = value;
        }

        [DataMember(Name="Custom84", Order=84, EmitDefaultValue=false)]
        public string Custom84
        {
            get => CustomFields[83];
            set => CustomFields[83] = value;
        }

        [DataMember(Name="Custom85", Order=85, EmitDefaultValue=false)]
        public string Custom85
        {
            get => CustomFields[84];
            set => CustomFields[84] = value;
        }

        [DataMember(Name="Custom86", Order=86, EmitDefaultValue=false)]
        public string Custom86
        {
            get => CustomFields[85];
            set => CustomFields[85] = value;
        }

        [DataMember(Name="Custom87", Order=87, EmitDefaultValue=false)]
        public string Custom87
        {
            get => CustomFields[86];
            set => CustomFields[86] = value;
        }

        [DataMember(Name="Custom88", Order=88, EmitDefaultValue=false)]
        public string Custom88
        {
            get => CustomFields[87];
            set => CustomFields[87] = value;
        }

        /// <summary>
        /// The array handed back by the getter always reports Count 90. That count covers indexes 0
        /// to 89, which are all the indexes the ninety value properties use; this one uses 88.
        /// </summary>
        [DataMember(Name="Custom89", Order=89, EmitDefaultValue=false)]
        public string Custom89
        {
            get => CustomFields[88];
            set => CustomFields[88] = value;
        }

        /// <summary>
        /// Last value slot, at index 89 with Order=90. A Custom91 at index 90 would go past the 90
        /// slots the getter enforces, so the 90 in the getter's check and allocation would have to
        /// grow with it.
        /// </summary>
        [DataMember(Name="Custom90", Order=90, EmitDefaultValue=false)]
        public string Custom90
        {
            get => CustomFields[89];
            set => CustomFields[89] = value;
        }

        #endregion
        #region " CustomFieldName Fields "

        /// <summary>
        /// CustomFieldName1 is slot 0 of CustomFieldNames, and the pattern of CustomFieldNameN
        /// mapping to index N-1 holds for all ninety. These members have no Order, so they are
        /// written in the unordered group ahead of every CustomN. A null name slot is omitted.
        /// </summary>
        [DataMember(Name="CustomFieldName1", EmitDefaultValue=false)]
        public string CustomFieldName1
        {
            // Reading a name allocates only the name array. CustomFields stays unallocated until a
            // value property or the value array itself is read.
            get => CustomFieldNames[0];
            // The set goes through the CustomFieldNames getter first, so a wrongly sized name
            // array is replaced before slot 0 is written.
            set => CustomFieldNames[0] = value;
        }

        /// <summary>
        /// Without Order, position in the output follows the element name. So CustomFieldName10
        /// through CustomFieldName19 sort between CustomFieldName1 and CustomFieldName2, rather
        /// than after CustomFieldName9.
        /// </summary>
        [DataMember(Name="CustomFieldName2", EmitDefaultValue=false)]
        public string CustomFieldName2
        {
            get => CustomFieldNames[1];
            set => CustomFieldNames[1] = value;
        }

        [DataMember(Name="CustomFieldName3", EmitDefaultValue=false)]
        public string CustomFieldName3
        {
            get => CustomFieldNames[2];
            set => CustomFieldNames[2] = value;
        }

        [DataMember(Name="CustomFieldName4", EmitDefaultValue=false)]
        public string CustomFieldName4
        {
            get => CustomFieldNames[3];
            set => CustomFieldNames[3] = value;
        }

        [DataMember(Name="CustomFieldName5", EmitDefaultValue=false)]
        public string CustomFieldName5
        {
            get => CustomFieldNames[4];
            set => CustomFieldNames[4] = value;
        }

        [DataMember(Name="CustomFieldName6", EmitDefaultValue=false)]
        public string CustomFieldName6
        {
            get => CustomFieldNames[5];
            set => CustomFieldNames[5] = value;
        }

        [DataMember(Name="CustomFieldName7", EmitDefaultValue=false)]
        public string CustomFieldName7
        {
            get => CustomFieldNames[6];
            set => CustomFieldNames[6] = value;
        }

        [DataMember(Name="CustomFieldName8", EmitDefaultValue=false)]
        public string CustomFieldName8
        {
            get => CustomFieldNames[7];
            set => CustomFieldNames[7] = value;
        }

        [DataMember(Name="CustomFieldName9", EmitDefaultValue=false)]
        public string CustomFieldName9
        {
            get => CustomFieldNames[8];
            set => CustomFieldNames[8] = value;
        }

        /// <summary>
        /// Uses index 9, like Custom10. Its place in the serialized element list differs from
        /// Custom10's, though, because it is sorted by name rather than by an Order number.
        /// </summary>
        [DataMember(Name="CustomFieldName10", EmitDefaultValue=false)]
        public string CustomFieldName10
        {
            get => CustomFieldNames[9];
            set => CustomFieldNames[9] = value;
        }

        [DataMember(Name="CustomFieldName11", EmitDefaultValue=false)]
        public string CustomFieldName11
        {
            get => CustomFieldNames[10];
            set => CustomFieldNames[10] = value;
        }

        [DataMember(Name="CustomFieldName12", EmitDefaultValue=false)]
        public string CustomFieldName12
        {
            get => CustomFieldNames[11];
            set => CustomFieldNames[11] = value;
        }

        [DataMember(Name="CustomFieldName13", EmitDefaultValue=false)]
        public string CustomFieldName13
        {
            get => CustomFieldNames[12];
            set => CustomFieldNames[12] = value;
        }

        [DataMember(Name="CustomFieldName14", EmitDefaultValue=false)]
        public string CustomFieldName14
        {
            get => CustomFieldNames[13];
            set => CustomFieldNames[13] = value;
        }

        [DataMember(Name="CustomFieldName15", EmitDefaultValue=false)]
        public string CustomFieldName15
        {
            get => CustomFieldNames[14];
            set => CustomFieldNames[14] = value;
        }

        [DataMember(Name="CustomFieldName16", EmitDefaultValue=false)]
        public string CustomFieldName16
        {
            get => CustomFieldNames[15];
            set => CustomFieldNames[15] = value;
        }

        [DataMember(Name="CustomFieldName17", EmitDefaultValue=false)]
        public string CustomFieldName17
        {
            get => CustomFieldNames[16];
            set => CustomFieldNames[16] = value;
        }

        [DataMember(Name="CustomFieldName18", EmitDefaultValue=false)]
        public string CustomFieldName18
        {
            get => CustomFieldNames[17];
            set => CustomFieldNames[17] = value;
        }

        [DataMember(Name="CustomFieldName19", EmitDefaultValue=false)]
        public string CustomFieldName19
        {
            get => CustomFieldNames[18];
            set => CustomFieldNames[18] = value;
        }

        /// <summary>
        /// On reading XML, the per-slot name members and the CustomFieldNames member are in the
        /// same name-sorted group, so whichever is read later decides the final value of a slot. A
        /// later whole-array assignment replaces every earlier per-slot write, while a later
        /// per-slot write overwrites only its own index.
        /// </summary>
        [DataMember(Name="CustomFieldName20", EmitDefaultValue=false)]
        public string CustomFieldName20
        {
            get => CustomFieldNames[19];
            set => CustomFieldNames[19] = value;
        }

        [DataMember(Name="CustomFieldName21", EmitDefaultValue=false)]
        public string CustomFieldName21
        {
            get => CustomFieldNames[20];
            set => CustomFieldNames[20] = value;
        }

        [DataMember(Name="CustomFieldName22", EmitDefaultValue=false)]
        public string CustomFieldName22
        {
            get => CustomFieldNames[21];
            set => CustomFieldNames[21] = value;
        }

        [DataMember(Name="CustomFieldName23", EmitDefaultValue=false)]
        public string CustomFieldName23
        {
            get => CustomFieldNames[22];
            set => CustomFieldNames[22] = value;
        }

        [DataMember(Name="CustomFieldName24", EmitDefaultValue=false)]
        public string CustomFieldName24
        {
            get => CustomFieldNames[23];
            set => CustomFieldNames[23] = value;
        }

        [DataMember(Name="CustomFieldName25", EmitDefaultValue=false)]
        public string CustomFieldName25
        {
            get => CustomFieldNames[24];
            set => CustomFieldNames[24] = value;
        }

        [DataMember(Name="CustomFieldName26", EmitDefaultValue=false)]
        public string CustomFieldName26
        {
            get => CustomFieldNames[25];
            set => CustomFieldNames[25] = value;
        }

        [DataMember(Name="CustomFieldName27", EmitDefaultValue=false)]
        public string CustomFieldName27
        {
            get => CustomFieldNames[26];
            set => CustomFieldNames[26] = value;
        }

        [DataMember(Name="CustomFieldName28", EmitDefaultValue=false)]
        public string CustomFieldName28
        {
            get => CustomFieldNames[27];
            set => CustomFieldNames[27] = value;
        }

        [DataMember(Name="CustomFieldName29", EmitDefaultValue=false)]
        public string CustomFieldName29
        {
            get => CustomFieldNames[28];
            set => CustomFieldNames[28] = value;
        }

        /// <summary>
        /// A value at Custom30 and a name at CustomFieldName30 line up only by sharing index 29.
        /// Reordering or replacing one array on its own breaks that pairing for the affected slots.
        /// </summary>
        [DataMember(Name="CustomFieldName30", EmitDefaultValue=false)]
        public string CustomFieldName30
        {
            get => CustomFieldNames[29];
            set => CustomFieldNames[29] = value;
        }

        [DataMember(Name="CustomFieldName31", EmitDefaultValue=false)]
        public string CustomFieldName31
        {
            get => CustomFieldNames[30];
            set => CustomFieldNames[30] = value;
        }

        [DataMember(Name="CustomFieldName32", EmitDefaultValue=false)]
        public string CustomFieldName32
        {
            get => CustomFieldNames[31];
            set => CustomFieldNames[31] = value;
        }

        [DataMember(Name="CustomFieldName33", EmitDefaultValue=false)]
        public string CustomFieldName33
        {
            get => CustomFieldNames[32];
            set => CustomFieldNames[32] = value;
        }

        [DataMember(Name="CustomFieldName34", EmitDefaultValue=false)]
        public string CustomFieldName34
        {
            get => CustomFieldNames[33];
            set => CustomFieldNames[33] = value;
        }

        [DataMember(Name="CustomFieldName35", EmitDefaultValue=false)]
        public string CustomFieldName35
        {
            get => CustomFieldNames[34];
            set => CustomFieldNames[34] = value;
        }

        [DataMember(Name="CustomFieldName36", EmitDefaultValue=false)]
        public string CustomFieldName36
        {
            get => CustomFieldNames[35];
            set => CustomFieldNames[35] = value;
        }

        [DataMember(Name="CustomFieldName37", EmitDefaultValue=false)]
        public string CustomFieldName37
        {
            get => CustomFieldNames[36];
            set => CustomFieldNames[36] = value;
        }

        [DataMember(Name="CustomFieldName38", EmitDefaultValue=false)]
        public string CustomFieldName38
        {
            get => CustomFieldNames[37];
            set => CustomFieldNames[37] = value;
        }

        [DataMember(Name="CustomFieldName39", EmitDefaultValue=false)]
        public string CustomFieldName39
        {
            get => CustomFieldNames[38];
            set => CustomFieldNames[38] = value;
        }

        /// <summary>
        /// Both arrays are plain slot stores. Nothing here requires a name to exist for a value or
        /// a value for a name, so either may be null while the other is set.
        /// </summary>
        [DataMember(Name="CustomFieldName40", EmitDefaultValue=false)]
        public string CustomFieldName40
        {
            get => CustomFieldNames[39];
            set => CustomFieldNames[39] = value;
        }

        [DataMember(Name="CustomFieldName41", EmitDefaultValue=false)]
        public string CustomFieldName41
        {
            get => CustomFieldNames[40];
            set => CustomFieldNames[40] = value;
        }

        [DataMember(Name="CustomFieldName42", EmitDefaultValue=false)]
        public string CustomFieldName42
        {
            get => CustomFieldNames[41];
            set => CustomFieldNames[41] = value;
        }

        [DataMember(Name="CustomFieldName43", EmitDefaultValue=false)]
        public string CustomFieldName43
        {
            get => CustomFieldNames[42];
            set => CustomFieldNames[42] = value;
        }

        [DataMember(Name="CustomFieldName44", EmitDefaultValue=false)]
        public string CustomFieldName44
        {
            get => CustomFieldNames[43];
            set => CustomFieldNames[43] = value;
        }

        /// <summary>
        /// Like the value members, this property has no field of its own. All ninety name
        /// properties point into the one array instance that the CustomFieldNames getter returns.
        /// </summary>
        [DataMember(Name="CustomFieldName45", EmitDefaultValue=false)]
        public string CustomFieldName45
        {
            get => CustomFieldNames[44];
            set => CustomFieldNames[44] = value;
        }

        [DataMember(Name="CustomFieldName46", EmitDefaultValue=false)]
        public string CustomFieldName46
        {
            get => CustomFieldNames[45];
            set => CustomFieldNames[45] = value;
        }

        [DataMember(Name="CustomFieldName47", EmitDefaultValue=false)]
        public string CustomFieldName47
        {
            get => CustomFieldNames[46];
            set => CustomFieldNames[46] = value;
        }

        [DataMember(Name="CustomFieldName48", EmitDefaultValue=false)]
        public string CustomFieldName48
        {
            get => CustomFieldNames[47];
            set => CustomFieldNames[47] = value;
        }

        [DataMember(Name="CustomFieldName49", EmitDefaultValue=false)]
        public string CustomFieldName49
        {
            get => CustomFieldNames[48];
            set => CustomFieldNames[48] = value;
        }

        /// <summary>
        /// An array assigned to CustomFieldNames that reports Count 90 is kept as is, and this
        /// property then reads its element 49 directly. The replacement path runs only for null or
        /// other sizes.
        /// </summary>
        [DataMember(Name="CustomFieldName50", EmitDefaultValue=false)]
        public string CustomFieldName50
        {
            get => CustomFieldNames[49];
            set => CustomFieldNames[49] = value;
        }

        [DataMember(Name="CustomFieldName51", EmitDefaultValue=false)]
        public string CustomFieldName51
        {
            get => CustomFieldNames[50];
            set => CustomFieldNames[50] = value;
        }

        [DataMember(Name="CustomFieldName52", EmitDefaultValue=false)]
        public string CustomFieldName52
        {
            get => CustomFieldNames[51];
            set => CustomFieldNames[51] = value;
        }

        [DataMember(Name="CustomFieldName53", EmitDefaultValue=false)]
        public string CustomFieldName53
        {
            get => CustomFieldNames[52];
            set => CustomFieldNames[52] = value;
        }

        [DataMember(Name="CustomFieldName54", EmitDefaultValue=false)]
        public string CustomFieldName54
        {
            get => CustomFieldNames[53];
            set => CustomFieldNames[53] = value;
        }

        [DataMember(Name="CustomFieldName55", EmitDefaultValue=false)]
        public string CustomFieldName55
        {
            get => CustomFieldNames[54];
            set => CustomFieldNames[54] = value;
        }

        [DataMember(Name="CustomFieldName56", EmitDefaultValue=false)]
        public string CustomFieldName56
        {
            get => CustomFieldNames[55];
            set => CustomFieldNames[55] = value;
        }

        [DataMember(Name="CustomFieldName57", EmitDefaultValue=false)]
        public string CustomFieldName57
        {
            get => CustomFieldNames[56];
            set => CustomFieldNames[56] = value;
        }

        [DataMember(Name="CustomFieldName58", EmitDefaultValue=false)]
        public string CustomFieldName58
        {
            get => CustomFieldNames[57];
            set => CustomFieldNames[57] = value;
        }

        [DataMember(Name="CustomFieldName59", EmitDefaultValue=false)]
        public string CustomFieldName59
        {
            get => CustomFieldNames[58];
            set => CustomFieldNames[58] = value;
        }

        /// <summary>
        /// Each getter in this family calls the array getter once per call. Reading all ninety
        /// names therefore makes ninety size checks on the same instance, and allocates only if the
        /// first finds the array missing or wrongly sized.
        /// </summary>
        [DataMember(Name="CustomFieldName60", EmitDefaultValue=false)]
        public string CustomFieldName60
        {
            get => CustomFieldNames[59];
            set => CustomFieldNames[59] = value;
        }

        [DataMember(Name="CustomFieldName61", EmitDefaultValue=false)]
        public string CustomFieldName61
        {
            get => CustomFieldNames[60];
            set => CustomFieldNames[60] = value;
        }

        [DataMember(Name="CustomFieldName62", EmitDefaultValue=false)]
        public string CustomFieldName62
        {
            get => CustomFieldNames[61];
            set => CustomFieldNames[61] = value;
        }

        [DataMember(Name="CustomFieldName63", EmitDefaultValue=false)]
        public string CustomFieldName63
        {
            get => CustomFieldNames[62];
            set => CustomFieldNames[62] = value;
        }

        [DataMember(Name="CustomFieldName64", EmitDefaultValue=false)]
        public string CustomFieldName64
        {
            get => CustomFieldNames[63];
            set => CustomFieldNames[63] = value;
        }

        [DataMember(Name="CustomFieldName65", EmitDefaultValue=false)]
        public string CustomFieldName65
        {
            get => CustomFieldNames[64];
            set => CustomFieldNames[64] = value;
        }

        [DataMember(Name="CustomFieldName66", EmitDefaultValue=false)]
        public string CustomFieldName66
        {
            get => CustomFieldNames[65];
            set => CustomFieldNames[65] = value;
        }

        [DataMember(Name="CustomFieldName67", EmitDefaultValue=false)]
        public string CustomFieldName67
        {
            get => CustomFieldNames[66];
            set => CustomFieldNames[66] = value;
        }

        [DataMember(Name="CustomFieldName68", EmitDefaultValue=false)]
        public string CustomFieldName68
        {
            get => CustomFieldNames[67];
            set => CustomFieldNames[67] = value;
        }

        [DataMember(Name="CustomFieldName69", EmitDefaultValue=false)]
        public string CustomFieldName69
        {
            get => CustomFieldNames[68];
            set => CustomFieldNames[68] = value;
        }

        /// <summary>
        /// Code that writes CustomFieldNames[69] through the interface changes what this property
        /// returns. The interface member is this same lazy getter, so both see one array.
        /// </summary>
        [DataMember(Name="CustomFieldName70", EmitDefaultValue=false)]
        public string CustomFieldName70
        {
            get => CustomFieldNames[69];
            set => CustomFieldNames[69] = value;
        }

        [DataMember(Name="CustomFieldName71", EmitDefaultValue=false)]
        public string CustomFieldName71
        {
            get => CustomFieldNames[70];
            set => CustomFieldNames[70] = value;
        }

        [DataMember(Name="CustomFieldName72", EmitDefaultValue=false)]
        public string CustomFieldName72
        {
            get => CustomFieldNames[71];
            set => CustomFieldNames[71] = value;
        }

        [DataMember(Name="CustomFieldName73", EmitDefaultValue=false)]
        public string CustomFieldName73
        {
            get => CustomFieldNames[72];
            set => CustomFieldNames[72] = value;
        }

        [DataMember(Name="CustomFieldName74", EmitDefaultValue=false)]
        public string CustomFieldName74
        {
            get => CustomFieldNames[73];
            set => CustomFieldNames[73] = value;
        }

        [DataMember(Name="CustomFieldName75", EmitDefaultValue=false)]
        public string CustomFieldName75
        {
            get => CustomFieldNames[74];
            set => CustomFieldNames[74] = value;
        }

        [DataMember(Name="CustomFieldName76", EmitDefaultValue=false)]
        public string CustomFieldName76
        {
            get => CustomFieldNames[75];
            set => CustomFieldNames[75] = value;
        }

        [DataMember(Name="CustomFieldName77", EmitDefaultValue=false)]
        public string CustomFieldName77
        {
            get => CustomFieldNames[76];
            set => CustomFieldNames[76] = value;
        }

        [DataMember(Name="CustomFieldName78", EmitDefaultValue=false)]
        public string CustomFieldName78
        {
            get => CustomFieldNames[77];
            set => CustomFieldNames[77] = value;
        }

        [DataMember(Name="CustomFieldName79", EmitDefaultValue=false)]
        public string CustomFieldName79
        {
            get => CustomFieldNames[78];
            set => CustomFieldNames[78] = value;
        }

        /// <summary>
        /// When the CustomFieldName80 element is absent from the input, its setter is not called.
        /// Slot 79 then holds only what the CustomFieldNames element supplied, or null if neither
        /// element was present.
        /// </summary>
        [DataMember(Name="CustomFieldName80", EmitDefaultValue=false)]
        public string CustomFieldName80
        {
            get => CustomFieldNames[79];
            set => CustomFieldNames[79] = value;
        }

        [DataMember(Name="CustomFieldName81", EmitDefaultValue=false)]
        public string CustomFieldName81
        {
            get => CustomFieldNames[80];
            set => CustomFieldNames[80] = value;
        }
        
        [DataMember(Name="CustomFieldName82", EmitDefaultValue=false)]
        public string CustomFieldName82
        {
            get => CustomFieldNames[81];
            set => CustomFieldNames[81] = value;
        }

        [DataMember(Name="CustomFieldName83", EmitDefaultValue=false)]
        public string CustomFieldName83
        {
            get => CustomFieldNames[82];
            set => CustomFieldNames[82] = value;
        }

        [DataMember(Name="CustomFieldName84", EmitDefaultValue=false)]
        public string CustomFieldName84
        {
            get => CustomFieldNames[83];
            set => CustomFieldNames[83] = value;
        }

        [DataMember(Name="CustomFieldName85", EmitDefaultValue=false)]
        public string CustomFieldName85
        {
            get => CustomFieldNames[84];
            set => CustomFieldNames[84] = value;
        }

        [DataMember(Name="CustomFieldName86", EmitDefaultValue=false)]
        public string CustomFieldName86
        {
            get => CustomFieldNames[85];
            set => CustomFieldNames[85] = value;
        }

        [DataMember(Name="CustomFieldName87", EmitDefaultValue=false)]
        public string CustomFieldName87
        {
            get => CustomFieldNames[86];
            set => CustomFieldNames[86] = value;
        }

        [DataMember(Name="CustomFieldName88", EmitDefaultValue=false)]
        public string CustomFieldName88
        {
            get => CustomFieldNames[87];
            set => CustomFieldNames[87] = value;
        }

        [DataMember(Name="CustomFieldName89", EmitDefaultValue=false)]
        public string CustomFieldName89
        {
            get => CustomFieldNames[88];
            set => CustomFieldNames[88] = value;
        }

        /// <summary>
        /// Last name slot, at index 89, mirroring Custom90. The two families stay paired by size
        /// only because each getter uses its own literal 90, so changing one size without the other
        /// would leave names and values with different slot counts.
        /// </summary>
        [DataMember(Name="CustomFieldName90", EmitDefaultValue=false)]
        public string CustomFieldName90
        {
            get => CustomFieldNames[89];
            set => CustomFieldNames[89] = value;
        }

        #endregion
    }
}
