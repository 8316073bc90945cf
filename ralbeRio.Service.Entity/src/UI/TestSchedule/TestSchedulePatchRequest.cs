using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.TestSchedule
{
    /// <summary>
    /// Data transport object for patching test schedules
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}", "PATCH")]
    [EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.TestSchedule)]
    public class TestSchedulePatchRequest : IProjectSpecificDto, IRequestPatch<int>, IRequestById<int>,
                                    IReturn<TestScheduleResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.TestSchedule>, ICustomSpecificDto, ISequentialDto, IEntityIdSpecificDto<int>
    {
        /// <inheritdoc/>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test schedule belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = nameof(HostId))]
        public int? HostId { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = nameof(Agents))]
        public string Agents { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = nameof(DaysRun))]
        public string DaysRun { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = nameof(DateBegin))]
        public DateTime? DateBegin { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = nameof(DateEnd))]
        public DateTime? DateEnd { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = nameof(TimeRun))]
        public string TimeRun { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = nameof(IsActive))]
        public bool? IsActive { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = nameof(ReleaseId))]
        public int? ReleaseId { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = nameof(TestConfigId))]
        public int? TestConfigId { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = nameof(LastScheduleDate))]
        public DateTime? LastScheduleDate { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = nameof(Title))]
        public string Title { get; set; }

        /// <summary>
        /// The value for the entity's custom1 field.
        /// </summary>
        [DataMember(Name = nameof(Custom1))]
        public string Custom1 { get; set; }

        /// <summary>
        /// The value for the entity's custom2 field.
        /// </summary>
        [DataMember(Name = nameof(Custom2))]
        public string Custom2 { get; set; }

        /// <summary>
        /// The value for the entity's custom3 field.
        /// </summary>
        [DataMember(Name = nameof(Custom3))]
        public string Custom3 { get; set; }

        /// <summary>
        /// The value for the entity's custom4 field.
        /// </summary>
        [DataMember(Name = nameof(Custom4))]
        public string Custom4 { get; set; }

        /// <summary>
        /// The value for the entity's custom5 field.
        /// </summary>
        [DataMember(Name = nameof(Custom5))]
        public string Custom5 { get; set; }

        /// <summary>
        /// The value for the entity's custom6 field.
        /// </summary>
        [DataMember(Name = nameof(Custom6))]
        public string Custom6 { get; set; }

        /// <summary>
        /// The value for the entity's custom7 field.
        /// </summary>
        [DataMember(Name = nameof(Custom7))]
        public string Custom7 { get; set; }

        /// <summary>
        /// The value for the entity's custom8 field.
        /// </summary>
        [DataMember(Name = nameof(Custom8))]
        public string Custom8 { get; set; }

        /// <summary>
        /// The value for the entity's custom9 field.
        /// </summary>
        [DataMember(Name = nameof(Custom9))]
        public string Custom9 { get; set; }

        /// <summary>
        /// The value for the entity's custom10 field.
        /// </summary>
        [DataMember(Name = nameof(Custom10))]
        public string Custom10 { get; set; }

        /// <summary>
        /// The value for the entity's custom11 field.
        /// </summary>
        [DataMember(Name = nameof(Custom11))]
        public string Custom11 { get; set; }

        /// <summary>
        /// The value for the entity's custom12 field.
        /// </summary>
        [DataMember(Name = nameof(Custom12))]
        public string Custom12 { get; set; }

        /// <summary>
        /// The value for the entity's custom13 field.
        /// </summary>
        [DataMember(Name = nameof(Custom13))]
        public string Custom13 { get; set; }

        /// <summary>
        /// The value for the entity's custom14 field.
        /// </summary>
        [DataMember(Name = nameof(Custom14))]
        public string Custom14 { get; set; }

        /// <summary>
        /// The value for the entity's custom15 field.
        /// </summary>
        [DataMember(Name = nameof(Custom15))]
        public string Custom15 { get; set; }

        /// <summary>
        /// The value for the entity's custom16 field.
        /// </summary>
        [DataMember(Name = nameof(Custom16))]
        public string Custom16 { get; set; }

        /// <summary>
        /// The value for the entity's custom17 field.
        /// </summary>
        [DataMember(Name = nameof(Custom17))]
        public string Custom17 { get; set; }

        /// <summary>
        /// The value for the entity's custom18 field.
        /// </summary>
        [DataMember(Name = nameof(Custom18))]
        public string Custom18 { get; set; }

        /// <summary>
        /// The value for the entity's custom19 field.
        /// </summary>
        [DataMember(Name = nameof(Custom19))]
        public string Custom19 { get; set; }

        /// <summary>
        /// The value for the entity's custom20 field.
        /// </summary>
        [DataMember(Name = nameof(Custom20))]
        public string Custom20 { get; set; }

        /// <summary>
        /// The value for the entity's custom21 field.
        /// </summary>
        [DataMember(Name = nameof(Custom21))]
        public string Custom21 { get; set; }

        /// <summary>
        /// The value for the entity's custom22 field.
        /// </summary>
        [DataMember(Name = nameof(Custom22))]
        public string Custom22 { get; set; }

        /// <summary>
        /// The value for the entity's custom23 field.
        /// </summary>
        [DataMember(Name = nameof(Custom23))]
        public string Custom23 { get; set; }

        /// <summary>
        /// The value for the entity's custom24 field.
        /// </summary>
        [DataMember(Name = nameof(Custom24))]
        public string Custom24 { get; set; }

        /// <summary>
        /// The value for the entity's custom25 field.
        /// </summary>
        [DataMember(Name = nameof(Custom25))]
        public string Custom25 { get; set; }

        /// <summary>
        /// The value for the entity's custom26 field.
        /// </summary>
        [DataMember(Name = nameof(Custom26))]
        public string Custom26 { get; set; }

        /// <summary>
        /// The value for the entity's custom27 field.
        /// </summary>
        [DataMember(Name = nameof(Custom27))]
        public string Custom27 { get; set; }

        /// <summary>
        /// The value for the entity's custom28 field.
        /// </summary>
        [DataMember(Name = nameof(Custom28))]
        public string Custom28 { get; set; }

        /// <summary>
        /// The value for the entity's custom29 field.
        /// </summary>
        [DataMember(Name = nameof(Custom29))]
        public string Custom29 { get; set; }

        /// <summary>
        /// The value for the entity's custom30 field.
        /// </summary>
        [DataMember(Name = nameof(Custom30))]
        public string Custom30 { get; set; }

        /// <summary>
        /// The value for the entity's custom31 field.
        /// </summary>
        [DataMember(Name = nameof(Custom31))]
        public string Custom31 { get; set; }

        /// <summary>
        /// The value for the entity's custom32 field.
        /// </summary>
        [DataMember(Name = nameof(Custom32))]
        public string Custom32 { get; set; }

        /// <summary>
        /// The value for the entity's custom33 field.
        /// </summary>
        [DataMember(Name = nameof(Custom33))]
        public string Custom33 { get; set; }

        /// <summary>
        /// The value for the entity's custom34 field.
        /// </summary>
        [DataMember(Name = nameof(Custom34))]
        public string Custom34 { get; set; }

        /// <summary>
        /// The value for the entity's custom35 field.
        /// </summary>
        [DataMember(Name = nameof(Custom35))]
        public string Custom35 { get; set; }

        /// <summary>
        /// The value for the entity's custom36 field.
        /// </summary>
        [DataMember(Name = nameof(Custom36))]
        public string Custom36 { get; set; }

        /// <summary>
        /// The value for the entity's custom37 field.
        /// </summary>
        [DataMember(Name = nameof(Custom37))]
        public string Custom37 { get; set; }

        /// <summary>
        /// The value for the entity's custom38 field.
        /// </summary>
        [DataMember(Name = nameof(Custom38))]
        public string Custom38 { get; set; }

        /// <summary>
        /// The value for the entity's custom39 field.
        /// </summary>
        [DataMember(Name = nameof(Custom39))]
        public string Custom39 { get; set; }

        /// <summary>
        /// The value for the entity's custom40 field.
        /// </summary>
        [DataMember(Name = nameof(Custom40))]
        public string Custom40 { get; set; }
        /// <summary>
        /// The value for the entity's custom41 field.
        /// </summary>
        [DataMember(Name = nameof(Custom41))]
        public string Custom41 { get; set; }

        /// <summary>
        /// The value for the entity's custom42 field.
        /// </summary>
        [DataMember(Name = nameof(Custom42))]
        public string Custom42 { get; set; }

        /// <summary>
        /// The value for the entity's custom43 field.
        /// </summary>
        [DataMember(Name = nameof(Custom43))]
        public string Custom43 { get; set; }

        /// <summary>
        /// The value for the entity's custom44 field.
        /// </summary>
        [DataMember(Name = nameof(Custom44))]
        public string Custom44 { get; set; }

        /// <summary>
        /// The value for the entity's custom45 field.
        /// </summary>
        [DataMember(Name = nameof(Custom45))]
        public string Custom45 { get; set; }

        /// <summary>
        /// The value for the entity's custom46 field.
        /// </summary>
        [DataMember(Name = nameof(Custom46))]
        public string Custom46 { get; set; }

        /// <summary>
        /// The value for the entity's custom47 field.
        /// </summary>
        [DataMember(Name = nameof(Custom47))]
        public string Custom47 { get; set; }

        /// <summary>
        /// The value for the entity's custom48 field.
        /// </summary>
        [DataMember(Name = nameof(Custom48))]
        public string Custom48 { get; set; }

        /// <summary>
        /// The value for the entity's custom49 field.
        /// </summary>
        [DataMember(Name = nameof(Custom49))]
        public string Custom49 { get; set; }

        /// <summary>
        /// The value for the entity's custom50 field.
        /// </summary>
        [DataMember(Name = nameof(Custom50))]
        public string Custom50 { get; set; }

        /// <summary>
        /// The value for the entity's custom51 field.
        /// </summary>
        [DataMember(Name = nameof(Custom51))]
        public string Custom51 { get; set; }

        /// <summary>
        /// The value for the entity's custom52 field.
        /// </summary>
        [DataMember(Name = nameof(Custom52))]
        public string Custom52 { get; set; }

        /// <summary>
        /// The value for the entity's custom53 field.
        /// </summary>
        [DataMember(Name = nameof(Custom53))]
        public string Custom53 { get; set; }

        /// <summary>
        /// The value for the entity's custom54 field.
        /// </summary>
        [DataMember(Name = nameof(Custom54))]
        public string Custom54 { get; set; }

        /// <summary>
        /// The value for the entity's custom55 field.
        /// </summary>
        [DataMember(Name = nameof(Custom55))]
        public string Custom55 { get; set; }

        /// <summary>
        /// The value for the entity's custom56 field.
        /// </summary>
        [DataMember(Name = nameof(Custom56))]
        public string Custom56 { get; set; }

        /// <summary>
        /// The value for the entity's custom57 field.
        /// </summary>
        [DataMember(Name = nameof(Custom57))]
        public string Custom57 { get; set; }

        /// <summary>
        /// The value for the entity's custom58 field.
        /// </summary>
        [DataMember(Name = nameof(Custom58))]
        public string Custom58 { get; set; }

        /// <summary>
        /// The value for the entity's custom59 field.
        /// </summary>
        [DataMember(Name = nameof(Custom59))]
        public string Custom59 { get; set; }

        /// <summary>
        /// The value for the entity's custom60 field.
        /// </summary>
        [DataMember(Name = nameof(Custom60))]
        public string Custom60 { get; set; }

        /// <summary>
        /// The value for the entity's custom61 field.
        /// </summary>
        [DataMember(Name = nameof(Custom61))]
        public string Custom61 { get; set; }

        /// <summary>
        /// The value for the entity's custom62 field.
        /// </summary>
        [DataMember(Name = nameof(Custom62))]
        public string Custom62 { get; set; }

        /// <summary>
        /// The value for the entity's custom63 field.
        /// </summary>
        [DataMember(Name = nameof(Custom63))]
        public string Custom63 { get; set; }

        /// <summary>
        /// The value for the entity's custom64 field.
        /// </summary>
        [DataMember(Name = nameof(Custom64))]
        public string Custom64 { get; set; }

        /// <summary>
        /// The value for the entity's custom65 field.
        /// </summary>
        [DataMember(Name = nameof(Custom65))]
        public string Custom65 { get; set; }

        /// <summary>
        /// The value for the entity's custom66 field.
        /// </summary>
        [DataMember(Name = nameof(Custom66))]
        public string Custom66 { get; set; }

        /// <summary>
        /// The value for the entity's custom67 field.
        /// </summary>
        [DataMember(Name = nameof(Custom67))]
        public string Custom67 { get; set; }

        /// <summary>
        /// The value for the entity's custom68 field.
        /// </summary>
        [DataMember(Name = nameof(Custom68))]
        public string Custom68 { get; set; }

        /// <summary>
        /// The value for the entity's custom69 field.
        /// </summary>
        [DataMember(Name = nameof(Custom69))]
        public string Custom69 { get; set; }

        /// <summary>
        /// The value for the entity's custom70 field.
        /// </summary>
        [DataMember(Name = nameof(Custom70))]
        public string Custom70 { get; set; }

        /// <summary>
        /// The value for the entity's custom71 field.
        /// </summary>
        [DataMember(Name = nameof(Custom71))]
        public string Custom71 { get; set; }

        /// <summary>
        /// The value for the entity's custom72 field.
        /// </summary>
        [DataMember(Name = nameof(Custom72))]
        public string Custom72 { get; set; }

        /// <summary>
        /// The value for the entity's custom73 field.
        /// </summary>
        [DataMember(Name = nameof(Custom73))]
        public string Custom73 { get; set; }

        /// <summary>
        /// The value for the entity's custom74 field.
        /// </summary>
        [DataMember(Name = nameof(Custom74))]
        public string Custom74 { get; set; }

        /// <summary>
        /// The value for the entity's custom75 field.
        /// </summary>
        [DataMember(Name = nameof(Custom75))]
        public string Custom75 { get; set; }

        /// <summary>
        /// The value for the entity's custom76 field.
        /// </summary>
        [DataMember(Name = nameof(Custom76))]
        public string Custom76 { get; set; }

        /// <summary>
        /// The value for the entity's custom77 field.
        /// </summary>
        [DataMember(Name = nameof(Custom77))]
        public string Custom77 { get; set; }

        /// <summary>
        /// The value for the entity's custom78 field.
        /// </summary>
        [DataMember(Name = nameof(Custom78))]
        public string Custom78 { get; set; }

        /// <summary>
        /// The value for the entity's custom79 field.
        /// </summary>
        [DataMember(Name = nameof(Custom79))]
        public string Custom79 { get; set; }

        /// <summary>
        /// The value for the entity's custom80 field.
        /// </summary>
        [DataMember(Name = nameof(Custom80))]
        public string Custom80 { get; set; }

        /// <summary>
        /// The value for the entity's custom81 field.
        /// </summary>
        [DataMember(Name = nameof(Custom81))]
        public string Custom81 { get; set; }

        /// <summary>
        /// The value for the entity's custom82 field.
        /// </summary>
        [DataMember(Name = nameof(Custom82))]
        public string Custom82 { get; set; }

        /// <summary>
        /// The value for the entity's custom83 field.
        /// </summary>
        [DataMember(Name = nameof(Custom83))]
        public string Custom83 { get; set; }

        /// <summary>
        /// The value for the entity's custom84 field.
        /// </summary>
        [DataMember(Name = nameof(Custom84))]
        public string Custom84 { get; set; }

        /// <summary>
        /// The value for the entity's custom85 field.
        /// </summary>
        [DataMember(Name = nameof(Custom85))]
        public string Custom85 { get; set; }

        /// <summary>
        /// The value for the entity's custom86 field.
        /// </summary>
        [DataMember(Name = nameof(Custom86))]
        public string Custom86 { get; set; }

        /// <summary>
        /// The value for the entity's custom87 field.
        /// </summary>
        [DataMember(Name = nameof(Custom87))]
        public string Custom87 { get; set; }

        /// <summary>
        /// The value for the entity's custom88 field.
        /// </summary>
        [DataMember(Name = nameof(Custom88))]
        public string Custom88 { get; set; }

        /// <summary>
        /// The value for the entity's custom89 field.
        /// </summary>
        [DataMember(Name = nameof(Custom89))]
        public string Custom89 { get; set; }

        /// <summary>
        /// The value for the entity's custom90 field.
        /// </summary>
        [DataMember(Name = nameof(Custom90))]
        public string Custom90 { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = nameof(IsSequentialRequest))]
        [ApiMember(Name = nameof(IsSequentialRequest), ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
