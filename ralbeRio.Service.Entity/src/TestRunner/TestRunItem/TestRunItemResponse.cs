/*
 * Defines the reply shape for one item of a test run as a flat set of auto-properties with no
 * logic. DataContract attributes fix the wire name of each member, while Description attributes
 * attach documentation text. After the item, test, run, set, release, configuration, user and host
 * fields, it ends with ninety generic string slots for custom field values and one trailing flag.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

// ReSharper disable InconsistentNaming

namespace ralbeRio.Service.Entity.TestRunner.TestRunItem
{
    /// <summary>
    /// No Route attribute is declared, so this type is only a reply payload. Each DataMember Name
    /// equals its property name; renaming a C# property alone leaves the wire name unchanged,
    /// whereas editing a Name changes the key clients read. The class has no methods, so whatever
    /// the three interfaces require is met by these properties.
    /// </summary>
    [DataContract]
    [Api]
    public class TestRunItemResponse : IResponseDto, ICustomSpecificDto, IProjectSpecificDto
    {
        /// <summary>
        /// TestRunItemId, TestRunId, TestSetId and TestId are independent ints; nothing here checks
        /// that the item really belongs to that run, set or test, and each reads 0 when the
        /// producer leaves it unset.
        /// </summary>
        [DataMember(Name = "TestRunItemId")]
        [Description("The unique identifier of the test run item")]
        public int TestRunItemId { get; set; }

        [DataMember(Name = "ProjectId")]
        [Description("The ID of the project to which the test run belongs")]
        public int ProjectId { get; set; }

        [DataMember(Name = "TestSetId")]
        [Description("The unique identifier of the test set")]
        public int TestSetId { get; set; }

        [DataMember(Name = "TestRunId")]
        [Description("The unique identifier of the test run")]
        public int TestRunId { get; set; }

        [DataMember(Name = "TestId")]
        [Description("The unique identifier of the test")]
        public int TestId { get; set; }

        [DataMember(Name = "TestName")]
        [Description("The name of the test")]
        public string TestName { get; set; }

        /// <summary>
        /// Version is an int copied as given and has no link to ReleaseId or ReleaseName below.
        /// </summary>
        [DataMember(Name = "Version")]
        [Description("The version of the item")]
        public int Version { get; set; }

        /// <summary>
        /// Seq is stored as given; the class guarantees neither uniqueness nor a gap-free 1..N
        /// sequence across the items of one run, so ordering by it reflects only what the producer
        /// wrote.
        /// </summary>
        [DataMember(Name = "Seq")]
        [Description("The ordinal number of the item in the test run")]
        public int Seq { get; set; }

        /// <summary>
        /// StatusCode and LastRunStatus are free strings rather than an enum, so any value the
        /// producer writes passes through unchecked.
        /// </summary>
        [DataMember(Name = "StatusCode")]
        [Description("The status of the test run")]
        public string StatusCode { get; set; }

        /// <summary>
        /// DateStarted and DateFinished are non-nullable, so an item that has not started or
        /// finished carries DateTime.MinValue unless the producer writes some other value; the same
        /// holds for LastRunDate and TestRunStarted.
        /// </summary>
        [DataMember(Name = "DateStarted")]
        [Description("The date when the test set was started")]
        public DateTime DateStarted { get; set; }

        [DataMember(Name = "DateFinished")]
        [Description("The date when the test set was finished")]
        public DateTime DateFinished { get; set; }

        /// <summary>
        /// RunTimeFormatted below is a separate string that this class never derives from RunTime,
        /// so the two agree only if the producer sets both from one value.
        /// </summary>
        [DataMember(Name = "RunTime")]
        [Description("The test set's run time")]
        public int RunTime { get; set; }

        [DataMember(Name = "RunTimeFormatted")]
        [Description("The test set's run time, in the hh:mm:ss format")]
        public string RunTimeFormatted { get; set; }

        /// <summary>
        /// An unset bool reads as false, so an item whose IsStoppedOnFail was never filled in looks
        /// the same as one explicitly not stopping on fail.
        /// </summary>
        [DataMember(Name = "IsStoppedOnFail")]
        [Description("Specifies whether the test run is stopped on fail")]
        public bool IsStoppedOnFail { get; set; }

        [DataMember(Name = "LastRunByName")]
        [Description("The name of the user who ran the test set last, in the Last name, First name format")]
        public string LastRunByName { get; set; }

        /// <summary>
        /// ReleaseId with ReleaseName, and TestConfigId with ConfigurationName, are ID and name
        /// pairs; the class keeps no link between them, so changing one without the other leaves
        /// the reply inconsistent.
        /// </summary>
        [DataMember(Name = "ReleaseId")]
        [Description("The unique identifier of the release")]
        public int ReleaseId { get; set; }

        [DataMember(Name = "ReleaseName")]
        [Description("The name of the release")]
        public string ReleaseName { get; set; }

        [DataMember(Name = "TestConfigId")]
        [Description("The unique identifier of the test configuration")]
        public int TestConfigId { get; set; }

        [DataMember(Name = "ConfigurationName")]
        [Description("The name of the configuration")]
        public string ConfigurationName { get; set; }

        [DataMember(Name = "TestSetName")]
        [Description("The name of the test set")]
        public string TestSetName { get; set; }

        /// <summary>
        /// AvgRunTime is in seconds and AvgRunTimeFormatted is its hh:mm:ss text, but the two are
        /// set independently. For example, 3725 seconds is 1×3600 + 2×60 + 5, so the matching text
        /// is 01:02:05.
        /// </summary>
        [DataMember(Name = "AvgRunTime")]
        [Description("The test set's average run time, in seconds")]
        public int AvgRunTime { get; set; }

        [DataMember(Name = "AvgRunTimeFormatted")]
        [Description(" The test set's average run time, in the hh:mm:ss format")]
        public string AvgRunTimeFormatted { get; set; }

        [DataMember(Name = "FolderName")]
        [Description("The name of the folder")]
        public string FolderName { get; set; }

        /// <summary>
        /// TestName, TestDescription and FolderName are copied onto every item, so a test that
        /// appears in several runs repeats the same text in each reply item.
        /// </summary>
        [DataMember(Name = "TestDescription")]
        [Description("The test set description")]
        public string TestDescription { get; set; }

        /// <summary>
        /// TestPriority is a string, so ordering by it compares text; if numeric values are stored,
        /// "10" sorts before "2" under an ordinal comparison.
        /// </summary>
        [DataMember(Name = "TestPriority")]
        [Description("The priority of test")]
        public string TestPriority { get; set; }

        [DataMember(Name = "LastRunDate")]
        [Description("The date when the test set ran last")]
        public DateTime LastRunDate { get; set; }

        /// <summary>
        /// IterationCnt has no range check here, so zero or a negative count passes through
        /// unchanged.
        /// </summary>
        [DataMember(Name = "IterationCnt")]
        [Description("Count of iterations")]
        public int IterationCnt { get; set; }

        /// <summary>
        /// IsTokenized and Automated are independent flags; the class sets no rule that ties one to
        /// the other.
        /// </summary>
        [DataMember(Name = "IsTokenized")]
        [Description("Specifies whether the test run item is tokenized")]
        public bool IsTokenized { get; set; }

        [DataMember(Name = "TestRunStarted")]
        [Description("The date when the test run was started")]
        public DateTime TestRunStarted { get; set; }

        /// <summary>
        /// RunByUserId pairs with RunByUserName, and StatusUpdatedBy, an int user ID without the Id
        /// suffix, pairs with StatusUpdatedByUserName; each name is a copy that the class does not
        /// keep in step with its ID.
        /// </summary>
        [DataMember(Name = "RunByUserId")]
        [Description("The ID of the user who ran the test")]
        public int RunByUserId { get; set; }

        [DataMember(Name = "RunByUserName")]
        [Description("The name of the user who ran the test")]
        public string RunByUserName { get; set; }

        [DataMember(Name = "LastRunStatus")]
        [Description("The status of the last test set run")]
        public string LastRunStatus { get; set; }

        [DataMember(Name = "StatusUpdatedBy")]
        [Description("The ID of the user who updated the status last")]
        public int StatusUpdatedBy { get; set; }

        [DataMember(Name = "StatusUpdatedByUserName")]
        [Description("The name of the user who updated the status last")]
        public string StatusUpdatedByUserName { get; set; }

        /// <summary>
        /// RunByHostId pairs with TestHost, whose wire name breaks the RunBy prefix pattern;
        /// clients must match the DataMember names exactly as written.
        /// </summary>
        [DataMember(Name = "RunByHostId")]
        [Description("The ID of the host")]
        public int RunByHostId { get; set; }

        [DataMember(Name = "TestHost")]
        [Description("The name of the test host")]
        public string TestHost { get; set; }

        [DataMember(Name = "Automated")]
        [Description("Specifies whether the test run item is automated")]
        public bool Automated { get; set; }

        /// <summary>
        /// FileReport and FileLog are plain strings; this type carries no file content, only the
        /// text the producer supplies.
        /// </summary>
        [DataMember(Name = "FileReport")]
        [Description("The name of the file report")]
        public string FileReport { get; set; }

        [DataMember(Name = "FileLog")]
        [Description("The name of the log file")]
        public string FileLog { get; set; }

        /// <summary>
        /// NbrFiles and NbrActualResultFiles are separate counts set by the producer; no relation
        /// between them is enforced here.
        /// </summary>
        [DataMember(Name = "NbrFiles")]
        [Description("Number of attachments")]
        public int NbrFiles { get; set; }

        [DataMember(Name = "NbrActualResultFiles")]
        [Description("Number of Actual Result attachments")]
        public int NbrActualResultFiles { get; set; }

        /// <summary>
        /// Custom1 to Custom90 are 90 consecutively numbered string slots. The class records no
        /// mapping from a slot to a particular custom field, and every value travels as text, so
        /// numbers or dates stored in a slot are neither parsed nor validated here.
        /// </summary>
        [DataMember(Name = "Custom1")]
        [Description("Custom1 field value")]
        public string Custom1 { get; set; }

        [DataMember(Name = "Custom2")]
        [Description("Custom2 field value")]
        public string Custom2 { get; set; }

        [DataMember(Name = "Custom3")]
        [Description("Custom3 field value")]
        public string Custom3 { get; set; }

        [DataMember(Name = "Custom4")]
        [Description("Custom4 field value")]
        public string Custom4 { get; set; }

        [DataMember(Name = "Custom5")]
        [Description("Custom5 field value")]
        public string Custom5 { get; set; }

        [DataMember(Name = "Custom6")]
        [Description("Custom6 field value")]
        public string Custom6 { get; set; }

        [DataMember(Name = "Custom7")]
        [Description("Custom7 field value")]
        public string Custom7 { get; set; }

        [DataMember(Name = "Custom8")]
        [Description("Custom8 field value")]
        public string Custom8 { get; set; }

        [DataMember(Name = "Custom9")]
        [Description("Custom9 field value")]
        public string Custom9 { get; set; }

        /// <summary>
        /// No DataMember sets Order, so DataContractSerializer writes members alphabetically in
        /// XML; Custom10 through Custom19 therefore come after Custom1 and before Custom2, not in
        /// numeric order.
        /// </summary>
        [DataMember(Name = "Custom10")]
        [Description("Custom10 field value")]
        public string Custom10 { get; set; }

        [DataMember(Name = "Custom11")]
        [Description("Custom11 field value")]
        public string Custom11 { get; set; }

        [DataMember(Name = "Custom12")]
        [Description("Custom12 field value")]
        public string Custom12 { get; set; }

        [DataMember(Name = "Custom13")]
        [Description("Custom13 field value")]
        public string Custom13 { get; set; }

        [DataMember(Name = "Custom14")]
        [Description("Custom14 field value")]
        public string Custom14 { get; set; }

        [DataMember(Name = "Custom15")]
        [Description("Custom15 field value")]
        public string Custom15 { get; set; }

        [DataMember(Name = "Custom16")]
        [Description("Custom16 field value")]
        public string Custom16 { get; set; }

        [DataMember(Name = "Custom17")]
        [Description("Custom17 field value")]
        public string Custom17 { get; set; }

        [DataMember(Name = "Custom18")]
        [Description("Custom18 field value")]
        public string Custom18 { get; set; }

        [DataMember(Name = "Custom19")]
        [Description("Custom19 field value")]
        public string Custom19 { get; set; }

        /// <summary>
        /// Each DataMember Name must be distinct; DataContractSerializer rejects a contract in
        /// which two members share a name, so copying one slot's block to add another requires
        /// updating both the property and its Name.
        /// </summary>
        [DataMember(Name = "Custom20")]
        [Description("Custom20 field value")]
        public string Custom20 { get; set; }

        [DataMember(Name = "Custom21")]
        [Description("Custom21 field value")]
        public string Custom21 { get; set; }

        [DataMember(Name = "Custom22")]
        [Description("Custom22 field value")]
        public string Custom22 { get; set; }

        [DataMember(Name = "Custom23")]
        [Description("Custom23 field value")]
        public string Custom23 { get; set; }

        [DataMember(Name = "Custom24")]
        [Description("Custom24 field value")]
        public string Custom24 { get; set; }

        [DataMember(Name = "Custom25")]
        [Description("Custom25 field value")]
        public string Custom25 { get; set; }

        [DataMember(Name = "Custom26")]
        [Description("Custom26 field value")]
        public string Custom26 { get; set; }

        [DataMember(Name = "Custom27")]
        [Description("Custom27 field value")]
        public string Custom27 { get; set; }

        [DataMember(Name = "Custom28")]
        [Description("Custom28 field value")]
        public string Custom28 { get; set; }

        [DataMember(Name = "Custom29")]
        [Description("Custom29 field value")]
        public string Custom29 { get; set; }

        [DataMember(Name = "Custom30")]
        [Description("Custom30 field value")]
        public string Custom30 { get; set; }

        [DataMember(Name = "Custom31")]
        [Description("Custom31 field value")]
        public string Custom31 { get; set; }

        [DataMember(Name = "Custom32")]
        [Description("Custom32 field value")]
        public string Custom32 { get; set; }

        [DataMember(Name = "Custom33")]
        [Description("Custom33 field value")]
        public string Custom33 { get; set; }

        [DataMember(Name = "Custom34")]
        [Description("Custom34 field value")]
        public string Custom34 { get; set; }

        [DataMember(Name = "Custom35")]
        [Description("Custom35 field value")]
        public string Custom35 { get; set; }

        [DataMember(Name = "Custom36")]
        [Description("Custom36 field value")]
        public string Custom36 { get; set; }

        [DataMember(Name = "Custom37")]
        [Description("Custom37 field value")]
        public string Custom37 { get; set; }

        [DataMember(Name = "Custom38")]
        [Description("Custom38 field value")]
        public string Custom38 { get; set; }

        [DataMember(Name = "Custom39")]
        [Description("Custom39 field value")]
        public string Custom39 { get; set; }

        /// <summary>
        /// An unset slot stays null; no empty-string default is applied, so null and empty text
        /// remain distinct values in this object.
        /// </summary>
        [DataMember(Name = "Custom40")]
        [Description("Custom40 field value")]
        public string Custom40 { get; set; }

        [DataMember(Name = "Custom41")]
        [Description("Custom41 field value")]
        public string Custom41 { get; set; }

        [DataMember(Name = "Custom42")]
        [Description("Custom42 field value")]
        public string Custom42 { get; set; }

        [DataMember(Name = "Custom43")]
        [Description("Custom43 field value")]
        public string Custom43 { get; set; }

        [DataMember(Name = "Custom44")]
        [Description("Custom44 field value")]
        public string Custom44 { get; set; }

        [DataMember(Name = "Custom45")]
        [Description("Custom45 field value")]
        public string Custom45 { get; set; }

        [DataMember(Name = "Custom46")]
        [Description("Custom46 field value")]
        public string Custom46 { get; set; }

        [DataMember(Name = "Custom47")]
        [Description("Custom47 field value")]
        public string Custom47 { get; set; }

        [DataMember(Name = "Custom48")]
        [Description("Custom48 field value")]
        public string Custom48 { get; set; }

        [DataMember(Name = "Custom49")]
        [Description("Custom49 field value")]
        public string Custom49 { get; set; }

        /// <summary>
        /// There is no collection form of the custom fields; code reading them by number must map
        /// the index to the matching property, for example index 45 to Custom45.
        /// </summary>
        [DataMember(Name = "Custom50")]
        [Description("Custom50 field value")]
        public string Custom50 { get; set; }

        [DataMember(Name = "Custom51")]
        [Description("Custom51 field value")]
        public string Custom51 { get; set; }

        [DataMember(Name = "Custom52")]
        [Description("Custom52 field value")]
        public string Custom52 { get; set; }

        [DataMember(Name = "Custom53")]
        [Description("Custom53 field value")]
        public string Custom53 { get; set; }

        [DataMember(Name = "Custom54")]
        [Description("Custom54 field value")]
        public string Custom54 { get; set; }

        [DataMember(Name = "Custom55")]
        [Description("Custom55 field value")]
        public string Custom55 { get; set; }

        [DataMember(Name = "Custom56")]
        [Description("Custom56 field value")]
        public string Custom56 { get; set; }

        [DataMember(Name = "Custom57")]
        [Description("Custom57 field value")]
        public string Custom57 { get; set; }

        [DataMember(Name = "Custom58")]
        [Description("Custom58 field value")]
        public string Custom58 { get; set; }

        [DataMember(Name = "Custom59")]
        [Description("Custom59 field value")]
        public string Custom59 { get; set; }

        /// <summary>
        /// Slot numbers are part of the contract: Custom60 is written under the key Custom60, so
        /// moving a value to another slot changes the key clients read it from.
        /// </summary>
        [DataMember(Name = "Custom60")]
        [Description("Custom60 field value")]
        public string Custom60 { get; set; }

        [DataMember(Name = "Custom61")]
        [Description("Custom61 field value")]
        public string Custom61 { get; set; }

        [DataMember(Name = "Custom62")]
        [Description("Custom62 field value")]
        public string Custom62 { get; set; }

        [DataMember(Name = "Custom63")]
        [Description("Custom63 field value")]
        public string Custom63 { get; set; }

        [DataMember(Name = "Custom64")]
        [Description("Custom64 field value")]
        public string Custom64 { get; set; }

        [DataMember(Name = "Custom65")]
        [Description("Custom65 field value")]
        public string Custom65 { get; set; }

        [DataMember(Name = "Custom66")]
        [Description("Custom66 field value")]
        public string Custom66 { get; set; }

        [DataMember(Name = "Custom67")]
        [Description("Custom67 field value")]
        public string Custom67 { get; set; }

        [DataMember(Name = "Custom68")]
        [Description("Custom68 field value")]
        public string Custom68 { get; set; }

        [DataMember(Name = "Custom69")]
        [Description("Custom69 field value")]
        public string Custom69 { get; set; }

        [DataMember(Name = "Custom70")]
        [Description("Custom70 field value")]
        public string Custom70 { get; set; }

        [DataMember(Name = "Custom71")]
        [Description("Custom71 field value")]
        public string Custom71 { get; set; }

        [DataMember(Name = "Custom72")]
        [Description("Custom72 field value")]
        public string Custom72 { get; set; }

        [DataMember(Name = "Custom73")]
        [Description("Custom73 field value")]
        public string Custom73 { get; set; }

        [DataMember(Name = "Custom74")]
        [Description("Custom74 field value")]
        public string Custom74 { get; set; }

        [DataMember(Name = "Custom75")]
        [Description("Custom75 field value")]
        public string Custom75 { get; set; }

        [DataMember(Name = "Custom76")]
        [Description("Custom76 field value")]
        public string Custom76 { get; set; }

        [DataMember(Name = "Custom77")]
        [Description("Custom77 field value")]
        public string Custom77 { get; set; }

        [DataMember(Name = "Custom78")]
        [Description("Custom78 field value")]
        public string Custom78 { get; set; }

        [DataMember(Name = "Custom79")]
        [Description("Custom79 field value")]
        public string Custom79 { get; set; }

        /// <summary>
        /// Description attributes are System.ComponentModel metadata and do not affect DataContract
        /// serialization; editing one changes documentation text only, never the wire format.
        /// </summary>
        [DataMember(Name = "Custom80")]
        [Description("Custom80 field value")]
        public string Custom80 { get; set; }

        [DataMember(Name = "Custom81")]
        [Description("Custom81 field value")]
        public string Custom81 { get; set; }

        [DataMember(Name = "Custom82")]
        [Description("Custom82 field value")]
        public string Custom82 { get; set; }

        [DataMember(Name = "Custom83")]
        [Description("Custom83 field value")]
        public string Custom83 { get; set; }

        [DataMember(Name = "Custom84")]
        [Description("Custom84 field value")]
        public string Custom84 { get; set; }

        [DataMember(Name = "Custom85")]
        [Description("Custom85 field value")]
        public string Custom85 { get; set; }

        [DataMember(Name = "Custom86")]
        [Description("Custom86 field value")]
        public string Custom86 { get; set; }

        [DataMember(Name = "Custom87")]
        [Description("Custom87 field value")]
        public string Custom87 { get; set; }

        [DataMember(Name = "Custom88")]
        [Description("Custom88 field value")]
        public string Custom88 { get; set; }

        [DataMember(Name = "Custom89")]
        [Description("Custom89 field value")]
        public string Custom89 { get; set; }

        /// <summary>
        /// Custom90 is the last slot; a value for any further custom field has no member in this
        /// class to land in unless a new property with its own DataMember is added.
        /// </summary>
        [DataMember(Name = "Custom90")]
        [Description("Custom90 field value")]
        public string Custom90 { get; set; }

        /// <summary>
        /// TestCallsOtherTest is the only member without a Description attribute, so it carries no
        /// description text; its DataMember Name still matches the property.
        /// </summary>
        [DataMember(Name = "TestCallsOtherTest")]
        public bool TestCallsOtherTest { get; set; }
    }
}
