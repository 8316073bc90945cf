/*
 * Holds two sets of ninety string slots, one for custom values and one for custom field names.
 * Each set is backed by an array that is created on first read and kept at exactly ninety entries.
 * The numbered properties CustomN and CustomFieldNameN are fixed views onto index N-1 of those
 * arrays, so a write through the numbered property or through the array shows through the other.
 * Assigning an array of another length resizes it to ninety, and assigning null drops the array,
 * so the next read starts over with ninety empty slots. The two arrays are independent, and
 * nothing links a value to the name at the same index.
 */
#pragma warning disable 1591

namespace zenriVia.Application.DataObjects
{
    using System;
    using Microsoft.VisualBasic;

    /// <summary>
    /// Every numbered accessor goes through the array property and never the field. That property
    /// either returns an existing ninety-entry array or builds one, so index N-1 of ninety slots is
    /// valid at any moment.
    /// </summary>
    public class Custom
    {
        /// <summary>
        /// The empty constructor leaves both backing arrays null, so no array is allocated until a
        /// property is first read or an array is assigned.
        /// </summary>
        public Custom()
        {
        }

        /// <summary>
        /// Either null or an array of exactly ninety entries; only the getter and setter below
        /// write it, and both keep that rule.
        /// </summary>
        private string[] _CustomFields;
        /// <summary>
        /// Returns the live backing array, not a copy, so a caller that changes an element changes
        /// the matching CustomN property too; for example, CustomFields[4] = "x" makes Custom5
        /// return "x".
        /// </summary>
        public string[] CustomFields
        {
            get
            {
                // A null field means either no array yet or one dropped by assigning null; in both
                // cases the getter builds a fresh one here.
                if (this._CustomFields == null)
                {
                    // The new array holds ninety null strings, so every numbered property reads
                    // null until it is written.
                    this._CustomFields = new string[90];
                }

                return this._CustomFields;
            }
            set
            {
                // A non-null array is stored, after being brought to ninety entries if needed.
                if (value != null)
                {
                    // Array.Resize allocates a new array and copies as many leading elements as
                    // fit. A 100-entry input keeps indexes 0 to 89 and drops the last ten, a
                    // 3-entry input keeps its three values and gets 87 null slots, and an empty
                    // array becomes ninety nulls. Because only the local parameter is replaced,
                    // the caller's original array is left untouched and not shared.
                    if (!value.Length.Equals(90))
                        System.Array.Resize<string>(ref value, 90);
                    // When the input is already ninety long no copy is made, so this object and
                    // the caller then share one array and later changes on either side show
                    // through the other.
                    this._CustomFields = value;
                }
                else
                {
                    // Storing null instead of an empty array is what lets the getter rebuild. The
                    // next read of CustomFields or any CustomN returns a new array of nulls, and
                    // the earlier values are gone.
                    this._CustomFields = null;
                }
            }
        }
        
        /// <summary>
        /// Follows the same rules as _CustomFields for the names: null or exactly ninety entries,
        /// with the same lazy creation and resizing. It is a separate array, so setting one never
        /// touches the other.
        /// </summary>
        private string[] _CustomFieldNames;
        /// <summary>
        /// Also returns the live array, so CustomFieldNames[0] and CustomFieldName1 are the same
        /// slot.
        /// </summary>
        public string[] CustomFieldNames
        {
            get
            {
                if (this._CustomFieldNames == null)
                {
                    // Ninety null names, however many values have been set.
                    this._CustomFieldNames = new string[90];
                }

                return this._CustomFieldNames;
            }
            set
            {
                if (value != null)
                {
                    // Same resizing as the value setter: too long is cut to ninety, too short is
                    // padded with nulls, and a ninety-entry array is kept by reference.
                    if (!value.Length.Equals(90))
                        System.Array.Resize<string>(ref value, 90);
                    this._CustomFieldNames = value;
                }
                else
                {
                    // After this, reading any CustomFieldNameN first allocates a new empty names
                    // array.
                    this._CustomFieldNames = null;
                }
            }
        }

        /// <summary>
        /// CustomN always maps to index N-1, so Custom1 is slot 0; reading it on a new object
        /// allocates the value array as a side effect and returns null.
        /// </summary>
        public string Custom1
        {
            get { return CustomFields[0]; }
            set { CustomFields[0] = value; }
        }

        public string Custom2
        {
            get { return CustomFields[1]; }
            set { CustomFields[1] = value; }
        }

        public string Custom3
        {
            get { return CustomFields[2]; }
            set { CustomFields[2] = value; }
        }

        public string Custom4
        {
            get { return CustomFields[3]; }
            set { CustomFields[3] = value; }
        }

        public string Custom5
        {
            get { return CustomFields[4]; }
            set { CustomFields[4] = value; }
        }

        public string Custom6
        {
            get { return CustomFields[5]; }
            set { CustomFields[5] = value; }
        }

        public string Custom7
        {
            get { return CustomFields[6]; }
            set { CustomFields[6] = value; }
        }

        public string Custom8
        {
            get { return CustomFields[7]; }
            set { CustomFields[7] = value; }
        }

        public string Custom9
        {
            get { return CustomFields[8]; }
            set { CustomFields[8] = value; }
        }

        /// <summary>
        /// Slot 9, the tenth. Going through CustomFields rather than the field is what lets this
        /// read work right after CustomFields was set to null.
        /// </summary>
        public string Custom10
        {
            get { return CustomFields[9]; }
            set { CustomFields[9] = value; }
        }

        public string Custom11
        {
            get { return CustomFields[10]; }
            set { CustomFields[10] = value; }
        }

        public string Custom12
        {
            get { return CustomFields[11]; }
            set { CustomFields[11] = value; }
        }

        public string Custom13
        {
            get { return CustomFields[12]; }
            set { CustomFields[12] = value; }
        }

        public string Custom14
        {
            get { return CustomFields[13]; }
            set { CustomFields[13] = value; }
        }

        public string Custom15
        {
            get { return CustomFields[14]; }
            set { CustomFields[14] = value; }
        }

        public string Custom16
        {
            get { return CustomFields[15]; }
            set { CustomFields[15] = value; }
        }

        public string Custom17
        {
            get { return CustomFields[16]; }
            set { CustomFields[16] = value; }
        }

        public string Custom18
        {
            get { return CustomFields[17]; }
            set { CustomFields[17] = value; }
        }

        public string Custom19
        {
            get { return CustomFields[18]; }
            set { CustomFields[18] = value; }
        }

        /// <summary>
        /// Slot 19; if CustomFields was assigned a 15-entry array, this slot came from the padding
        /// and holds null until written.
        /// </summary>
        public string Custom20
        {
            get { return CustomFields[19]; }
            set { CustomFields[19] = value; }
        }

        public string Custom21
        {
            get { return CustomFields[20]; }
            set { CustomFields[20] = value; }
        }

        public string Custom22
        {
            get { return CustomFields[21]; }
            set { CustomFields[21] = value; }
        }

        public string Custom23
        {
            get { return CustomFields[22]; }
            set { CustomFields[22] = value; }
        }

        public string Custom24
        {
            get { return CustomFields[23]; }
            set { CustomFields[23] = value; }
        }

        public string Custom25
        {
            get { return CustomFields[24]; }
            set { CustomFields[24] = value; }
        }

        public string Custom26
        {
            get { return CustomFields[25]; }
            set { CustomFields[25] = value; }
        }

        public string Custom27
        {
            get { return CustomFields[26]; }
            set { CustomFields[26] = value; }
        }

        public string Custom28
        {
            get { return CustomFields[27]; }
            set { CustomFields[27] = value; }
        }

        public string Custom29
        {
            get { return CustomFields[28]; }
            set { CustomFields[28] = value; }
        }

        /// <summary>
        /// Slot 29; a write here lands in whatever array CustomFields currently holds, including
        /// one shared with a caller that assigned a ninety-entry array.
        /// </summary>
        public string Custom30
        {
            get { return CustomFields[29]; }
            set { CustomFields[29] = value; }
        }

        public string Custom31
        {
            get { return CustomFields[30]; }
            set { CustomFields[30] = value; }
        }

        public string Custom32
        {
            get { return CustomFields[31]; }
            set { CustomFields[31] = value; }
        }

        public string Custom33
        {
            get { return CustomFields[32]; }
            set { CustomFields[32] = value; }
        }

        public string Custom34
        {
            get { return CustomFields[33]; }
            set { CustomFields[33] = value; }
        }

        public string Custom35
        {
            get { return CustomFields[34]; }
            set { CustomFields[34] = value; }
        }

        public string Custom36
        {
            get { return CustomFields[35]; }
            set { CustomFields[35] = value; }
        }

        public string Custom37
        {
            get { return CustomFields[36]; }
            set { CustomFields[36] = value; }
        }

        public string Custom38
        {
            get { return CustomFields[37]; }
            set { CustomFields[37] = value; }
        }

        public string Custom39
        {
            get { return CustomFields[38]; }
            set { CustomFields[38] = value; }
        }

        /// <summary>
        /// Slot 39; the setter stores null as readily as any string, so writing null here clears
        /// the slot without dropping the array.
        /// </summary>
        public string Custom40
        {
            get { return CustomFields[39]; }
            set { CustomFields[39] = value; }
        }

        public string Custom41
        {
            get { return CustomFields[40]; }
            set { CustomFields[40] = value; }
        }

        public string Custom42
        {
            get { return CustomFields[41]; }
            set { CustomFields[41] = value; }
        }

        public string Custom43
        {
            get { return CustomFields[42]; }
            set { CustomFields[42] = value; }
        }

        public string Custom44
        {
            get { return CustomFields[43]; }
            set { CustomFields[43] = value; }
        }

        public string Custom45
        {
            get { return CustomFields[44]; }
            set { CustomFields[44] = value; }
        }

        public string Custom46
        {
            get { return CustomFields[45]; }
            set { CustomFields[45] = value; }
        }

        public string Custom47
        {
            get { return CustomFields[46]; }
            set { CustomFields[46] = value; }
        }

        public string Custom48
        {
            get { return CustomFields[47]; }
            set { CustomFields[47] = value; }
        }

        public string Custom49
        {
            get { return CustomFields[48]; }
            set { CustomFields[48] = value; }
        }

        /// <summary>
        /// Slot 49, the fiftieth of ninety; the array property always yields ninety entries, so
        /// neither get nor set needs a bounds check of its own.
        /// </summary>
        public string Custom50
        {
            get { return CustomFields[49]; }
            set { CustomFields[49] = value; }
        }

        public string Custom51
        {
            get { return CustomFields[50]; }
            set { CustomFields[50] = value; }
        }

        public string Custom52
        {
            get { return CustomFields[51]; }
            set { CustomFields[51] = value; }
        }

        public string Custom53
        {
            get { return CustomFields[52]; }
            set { CustomFields[52] = value; }
        }

        public string Custom54
        {
            get { return CustomFields[53]; }
            set { CustomFields[53] = value; }
        }

        public string Custom55
        {
            get { return CustomFields[54]; }
            set { CustomFields[54] = value; }
        }

        public string Custom56
        {
            get { return CustomFields[55]; }
            set { CustomFields[55] = value; }
        }

        public string Custom57
        {
            get { return CustomFields[56]; }
            set { CustomFields[56] = value; }
        }

        public string Custom58
        {
            get { return CustomFields[57]; }
            set { CustomFields[57] = value; }
        }

        public string Custom59
        {
            get { return CustomFields[58]; }
            set { CustomFields[58] = value; }
        }

        /// <summary>
        /// Slot 59; a value here survives a later assignment of an array with at least sixty
        /// entries only if that array carries it, since Array.Resize copies the new array's leading
        /// elements, not the old ones.
        /// </summary>
        public string Custom60
        {
            get { return CustomFields[59]; }
            set { CustomFields[59] = value; }
        }

        public string Custom61
        {
            get { return CustomFields[60]; }
            set { CustomFields[60] = value; }
        }

        public string Custom62
        {
            get { return CustomFields[61]; }
            set { CustomFields[61] = value; }
        }

        public string Custom63
        {
            get { return CustomFields[62]; }
            set { CustomFields[62] = value; }
        }

        public string Custom64
        {
            get { return CustomFields[63]; }
            set { CustomFields[63] = value; }
        }

        public string Custom65
        {
            get { return CustomFields[64]; }
            set { CustomFields[64] = value; }
        }

        public string Custom66
        {
            get { return CustomFields[65]; }
            set { CustomFields[65] = value; }
        }

        public string Custom67
        {
            get { return CustomFields[66]; }
            set { CustomFields[66] = value; }
        }

        public string Custom68
        {
            get { return CustomFields[67]; }
            set { CustomFields[67] = value; }
        }

        public string Custom69
        {
            get { return CustomFields[68]; }
            set { CustomFields[68] = value; }
        }

        /// <summary>
        /// Slot 69; a later assignment of a 70-entry array puts that array's last element here, and
        /// a 69-entry array leaves this slot null.
        /// </summary>
        public string Custom70
        {
            get { return CustomFields[69]; }
            set { CustomFields[69] = value; }
        }

        public string Custom71
        {
            get { return CustomFields[70]; }
            set { CustomFields[70] = value; }
        }

        public string Custom72
        {
            get { return CustomFields[71]; }
            set { CustomFields[71] = value; }
        }

        public string Custom73
        {
            get { return CustomFields[72]; }
            set { CustomFields[72] = value; }
        }

        public string Custom74
        {
            get { return CustomFields[73]; }
            set { CustomFields[73] = value; }
        }

        public string Custom75
        {
            get { return CustomFields[74]; }
            set { CustomFields[74] = value; }
        }

        public string Custom76
        {
            get { return CustomFields[75]; }
            set { CustomFields[75] = value; }
        }

        public string Custom77
        {
            get { return CustomFields[76]; }
            set { CustomFields[76] = value; }
        }

        public string Custom78
        {
            get { return CustomFields[77]; }
            set { CustomFields[77] = value; }
        }

        public string Custom79
        {
            get { return CustomFields[78]; }
            set { CustomFields[78] = value; }
        }

        /// <summary>
        /// Slot 79; reading it does not depend on Custom1 through Custom79 having been set, since
        /// every slot exists from the moment the array is created.
        /// </summary>
        public string Custom80
        {
            get { return CustomFields[79]; }
            set { CustomFields[79] = value; }
        }

        public string Custom81
        {
            get { return CustomFields[80]; }
            set { CustomFields[80] = value; }
        }

        public string Custom82
        {
            get { return CustomFields[81]; }
            set { CustomFields[81] = value; }
        }

        public string Custom83
        {
            get { return CustomFields[82]; }
            set { CustomFields[82] = value; }
        }

        public string Custom84
        {
            get { return CustomFields[83]; }
            set { CustomFields[83] = value; }
        }

        public string Custom85
        {
            get { return CustomFields[84]; }
            set { CustomFields[84] = value; }
        }

        public string Custom86
        {
            get { return CustomFields[85]; }
            set { CustomFields[85] = value; }
        }

        public string Custom87
        {
            get { return CustomFields[86]; }
            set { CustomFields[86] = value; }
        }

        public string Custom88
        {
            get { return CustomFields[87]; }
            set { CustomFields[87] = value; }
        }

        public string Custom89
        {
            get { return CustomFields[88]; }
            set { CustomFields[88] = value; }
        }

        /// <summary>
        /// Index 89, the last valid slot. The fixed length of ninety keeps it in range, and
        /// anything past index 89 in a longer input is cut off before it can be reached here.
        /// </summary>
        public string Custom90
        {
            get { return CustomFields[89]; }
            set { CustomFields[89] = value; }
        }

        /// <summary>
        /// CustomFieldNameN also maps to index N-1, but in the names array. CustomFieldName1 and
        /// Custom1 share an index, not storage, so nothing keeps a name and its value in step.
        /// </summary>
        public string CustomFieldName1
        {
            get { return CustomFieldNames[0]; }
            set { CustomFieldNames[0] = value; }
        }

        public string CustomFieldName2
        {
            get { return CustomFieldNames[1]; }
            set { CustomFieldNames[1] = value; }
        }

        public string CustomFieldName3
        {
            get { return CustomFieldNames[2]; }
            set { CustomFieldNames[2] = value; }
        }

        public string CustomFieldName4
        {
            get { return CustomFieldNames[3]; }
            set { CustomFieldNames[3] = value; }
        }

        public string CustomFieldName5
        {
            get { return CustomFieldNames[4]; }
            set { CustomFieldNames[4] = value; }
        }

        public string CustomFieldName6
        {
            get { return CustomFieldNames[5]; }
            set { CustomFieldNames[5] = value; }
        }

        public string CustomFieldName7
        {
            get { return CustomFieldNames[6]; }
            set { CustomFieldNames[6] = value; }
        }

        public string CustomFieldName8
        {
            get { return CustomFieldNames[7]; }
            set { CustomFieldNames[7] = value; }
        }

        public string CustomFieldName9
        {
            get { return CustomFieldNames[8]; }
            set { CustomFieldNames[8] = value; }
        }

        /// <summary>
        /// Slot 9 of the names; assigning null to CustomFieldNames and then writing here gives a
        /// fresh array whose only set entry is this one.
        /// </summary>
        public string CustomFieldName10
        {
            get { return CustomFieldNames[9]; }
            set { CustomFieldNames[9] = value; }
        }

        public string CustomFieldName11
        {
            get { return CustomFieldNames[10]; }
            set { CustomFieldNames[10] = value; }
        }

        public string CustomFieldName12
        {
            get { return CustomFieldNames[11]; }
            set { CustomFieldNames[11] = value; }
        }

        public string CustomFieldName13
        {
            get { return CustomFieldNames[12]; }
            set { CustomFieldNames[12] = value; }
        }

        public string CustomFieldName14
        {
            get { return CustomFieldNames[13]; }
            set { CustomFieldNames[13] = value; }
        }

        public string CustomFieldName15
        {
            get { return CustomFieldNames[14]; }
            set { CustomFieldNames[14] = value; }
        }

        public string CustomFieldName16
        {
            get { return CustomFieldNames[15]; }
            set { CustomFieldNames[15] = value; }
        }

        public string CustomFieldName17
        {
            get { return CustomFieldNames[16]; }
            set { CustomFieldNames[16] = value; }
        }

        public string CustomFieldName18
        {
            get { return CustomFieldNames[17]; }
            set { CustomFieldNames[17] = value; }
        }

        public string CustomFieldName19
        {
            get { return CustomFieldNames[18]; }
            set { CustomFieldNames[18] = value; }
        }

        /// <summary>
        /// Slot 19; a name stays here even when Custom20 is null, because the two arrays are filled
        /// separately.
        /// </summary>
        public string CustomFieldName20
        {
            get { return CustomFieldNames[19]; }
            set { CustomFieldNames[19] = value; }
        }

        public string CustomFieldName21
        {
            get { return CustomFieldNames[20]; }
            set { CustomFieldNames[20] = value; }
        }

        public string CustomFieldName22
        {
            get { return CustomFieldNames[21]; }
            set { CustomFieldNames[21] = value; }
        }

        public string CustomFieldName23
        {
            get { return CustomFieldNames[22]; }
            set { CustomFieldNames[22] = value; }
        }

        public string CustomFieldName24
        {
            get { return CustomFieldNames[23]; }
            set { CustomFieldNames[23] = value; }
        }

        public string CustomFieldName25
        {
            get { return CustomFieldNames[24]; }
            set { CustomFieldNames[24] = value; }
        }

        public string CustomFieldName26
        {
            get { return CustomFieldNames[25]; }
            set { CustomFieldNames[25] = value; }
        }

        public string CustomFieldName27
        {
            get { return CustomFieldNames[26]; }
            set { CustomFieldNames[26] = value; }
        }

        public string CustomFieldName28
        {
            get { return CustomFieldNames[27]; }
            set { CustomFieldNames[27] = value; }
        }

        public string CustomFieldName29
        {
            get { return CustomFieldNames[28]; }
            set { CustomFieldNames[28] = value; }
        }

        /// <summary>
        /// Slot 29; setting CustomFields to null leaves this name intact.
        /// </summary>
        public string CustomFieldName30
        {
            get { return CustomFieldNames[29]; }
            set { CustomFieldNames[29] = value; }
        }

        public string CustomFieldName31
        {
            get { return CustomFieldNames[30]; }
            set { CustomFieldNames[30] = value; }
        }

        public string CustomFieldName32
        {
            get { return CustomFieldNames[31]; }
            set { CustomFieldNames[31] = value; }
        }

        public string CustomFieldName33
        {
            get { return CustomFieldNames[32]; }
            set { CustomFieldNames[32] = value; }
        }

        public string CustomFieldName34
        {
            get { return CustomFieldNames[33]; }
            set { CustomFieldNames[33] = value; }
        }

        public string CustomFieldName35
        {
            get { return CustomFieldNames[34]; }
            set { CustomFieldNames[34] = value; }
        }

        public string CustomFieldName36
        {
            get { return CustomFieldNames[35]; }
            set { CustomFieldNames[35] = value; }
        }

        public string CustomFieldName37
        {
            get { return CustomFieldNames[36]; }
            set { CustomFieldNames[36] = value; }
        }

        public string CustomFieldName38
        {
            get { return CustomFieldNames[37]; }
            set { CustomFieldNames[37] = value; }
        }

        public string CustomFieldName39
        {
            get { return CustomFieldNames[38]; }
            set { CustomFieldNames[38] = value; }
        }

        /// <summary>
        /// Slot 39; the string is stored as given, with no trimming, length check or duplicate
        /// check against other names.
        /// </summary>
        public string CustomFieldName40
        {
            get { return CustomFieldNames[39]; }
            set { CustomFieldNames[39] = value; }
        }

        public string CustomFieldName41
        {
            get { return CustomFieldNames[40]; }
            set { CustomFieldNames[40] = value; }
        }

        public string CustomFieldName42
        {
            get { return CustomFieldNames[41]; }
            set { CustomFieldNames[41] = value; }
        }

        public string CustomFieldName43
        {
            get { return CustomFieldNames[42]; }
            set { CustomFieldNames[42] = value; }
        }

        public string CustomFieldName44
        {
            get { return CustomFieldNames[43]; }
            set { CustomFieldNames[43] = value; }
        }

        public string CustomFieldName45
        {
            get { return CustomFieldNames[44]; }
            set { CustomFieldNames[44] = value; }
        }

        public string CustomFieldName46
        {
            get { return CustomFieldNames[45]; }
            set { CustomFieldNames[45] = value; }
        }

        public string CustomFieldName47
        {
            get { return CustomFieldNames[46]; }
            set { CustomFieldNames[46] = value; }
        }

        public string CustomFieldName48
        {
            get { return CustomFieldNames[47]; }
            set { CustomFieldNames[47] = value; }
        }

        public string CustomFieldName49
        {
            get { return CustomFieldNames[48]; }
            set { CustomFieldNames[48] = value; }
        }

        /// <summary>
        /// Slot 49; the same name may sit in several slots, and nothing here looks a slot up by
        /// name.
        /// </summary>
        public string CustomFieldName50
        {
            get { return CustomFieldNames[49]; }
            set { CustomFieldNames[49] = value; }
        }

        public string CustomFieldName51
        {
            get { return CustomFieldNames[50]; }
            set { CustomFieldNames[50] = value; }
        }

        public string CustomFieldName52
        {
            get { return CustomFieldNames[51]; }
            set { CustomFieldNames[51] = value; }
        }

        public string CustomFieldName53
        {
            get { return CustomFieldNames[52]; }
            set { CustomFieldNames[52] = value; }
        }

        public string CustomFieldName54
        {
            get { return CustomFieldNames[53]; }
            set { CustomFieldNames[53] = value; }
        }

        public string CustomFieldName55
        {
            get { return CustomFieldNames[54]; }
            set { CustomFieldNames[54] = value; }
        }

        public string CustomFieldName56
        {
            get { return CustomFieldNames[55]; }
            set { CustomFieldNames[55] = value; }
        }

        public string CustomFieldName57
        {
            get { return CustomFieldNames[56]; }
            set { CustomFieldNames[56] = value; }
        }

        public string CustomFieldName58
        {
            get { return CustomFieldNames[57]; }
            set { CustomFieldNames[57] = value; }
        }

        public string CustomFieldName59
        {
            get { return CustomFieldNames[58]; }
            set { CustomFieldNames[58] = value; }
        }

        /// <summary>
        /// Slot 59; writes go straight into the live array, so any caller holding CustomFieldNames
        /// sees the change at index 59.
        /// </summary>
        public string CustomFieldName60
        {
            get { return CustomFieldNames[59]; }
            set { CustomFieldNames[59] = value; }
        }

        public string CustomFieldName61
        {
            get { return CustomFieldNames[60]; }
            set { CustomFieldNames[60] = value; }
        }

        public string CustomFieldName62
        {
            get { return CustomFieldNames[61]; }
            set { CustomFieldNames[61] = value; }
        }

        public string CustomFieldName63
        {
            get { return CustomFieldNames[62]; }
            set { CustomFieldNames[62] = value; }
        }

        public string CustomFieldName64
        {
            get { return CustomFieldNames[63]; }
            set { CustomFieldNames[63] = value; }
        }

        public string CustomFieldName65
        {
            get { return CustomFieldNames[64]; }
            set { CustomFieldNames[64] = value; }
        }

        public string CustomFieldName66
        {
            get { return CustomFieldNames[65]; }
            set { CustomFieldNames[65] = value; }
        }

        public string CustomFieldName67
        {
            get { return CustomFieldNames[66]; }
            set { CustomFieldNames[66] = value; }
        }

        public string CustomFieldName68
        {
            get { return CustomFieldNames[67]; }
            set { CustomFieldNames[67] = value; }
        }

        public string CustomFieldName69
        {
            get { return CustomFieldNames[68]; }
            set { CustomFieldNames[68] = value; }
        }

        /// <summary>
        /// Slot 69; if a 50-entry names array was assigned earlier, this slot is null until written
        /// here.
        /// </summary>
        public string CustomFieldName70
        {
            get { return CustomFieldNames[69]; }
            set { CustomFieldNames[69] = value; }
        }

        public string CustomFieldName71
        {
            get { return CustomFieldNames[70]; }
            set { CustomFieldNames[70] = value; }
        }

        public string CustomFieldName72
        {
            get { return CustomFieldNames[71]; }
            set { CustomFieldNames[71] = value; }
        }

        public string CustomFieldName73
        {
            get { return CustomFieldNames[72]; }
            set { CustomFieldNames[72] = value; }
        }

        public string CustomFieldName74
        {
            get { return CustomFieldNames[73]; }
            set { CustomFieldNames[73] = value; }
        }

        public string CustomFieldName75
        {
            get { return CustomFieldNames[74]; }
            set { CustomFieldNames[74] = value; }
        }

        public string CustomFieldName76
        {
            get { return CustomFieldNames[75]; }
            set { CustomFieldNames[75] = value; }
        }

        public string CustomFieldName77
        {
            get { return CustomFieldNames[76]; }
            set { CustomFieldNames[76] = value; }
        }

        public string CustomFieldName78
        {
            get { return CustomFieldNames[77]; }
            set { CustomFieldNames[77] = value; }
        }

        public string CustomFieldName79
        {
            get { return CustomFieldNames[78]; }
            set { CustomFieldNames[78] = value; }
        }

        public string CustomFieldName80
        {
            get { return CustomFieldNames[79]; }
            set { CustomFieldNames[79] = value; }
        }

        public string CustomFieldName81
        {
            get { return CustomFieldNames[80]; }
            set { CustomFieldNames[80] = value; }
        }

        public string CustomFieldName82
        {
            get { return CustomFieldNames[81]; }
            set { CustomFieldNames[81] = value; }
        }

        public string CustomFieldName83
        {
            get { return CustomFieldNames[82]; }
            set { CustomFieldNames[82] = value; }
        }

        public string CustomFieldName84
        {
            get { return CustomFieldNames[83]; }
            set { CustomFieldNames[83] = value; }
        }

        public string CustomFieldName85
        {
            get { return CustomFieldNames[84]; }
            set { CustomFieldNames[84] = value; }
        }

        public string CustomFieldName86
        {
            get { return CustomFieldNames[85]; }
            set { CustomFieldNames[85] = value; }
        }

        public string CustomFieldName87
        {
            get { return CustomFieldNames[86]; }
            set { CustomFieldNames[86] = value; }
        }

        public string CustomFieldName88
        {
            get { return CustomFieldNames[87]; }
            set { CustomFieldNames[87] = value; }
        }

        public string CustomFieldName89
        {
            get { return CustomFieldNames[88]; }
            set { CustomFieldNames[88] = value; }
        }

        /// <summary>
        /// Slot 89, the last; the fixed length of ninety keeps it in range, as it does for
        /// Custom90.
        /// </summary>
        public string CustomFieldName90
        {
            get { return CustomFieldNames[89]; }
            set { CustomFieldNames[89] = value; }
        }
    }
}
