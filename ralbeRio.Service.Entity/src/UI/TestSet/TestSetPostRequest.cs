using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestSet
{
    /// <summary>
    /// A request object to validate that a request received is of the required format
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets", "POST")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetPostRequest : IRequestPost, IRequestDto, IReturn<TestSetResponseSingle>, IReturn, IProjectSpecificDto, IFolderIdDto, ICustomSpecificDto, IRelatedTo<ZALNETIA.Common.Domain.TestSet>, ISequentialDto
    {
        /// <summary>
        /// Gets or sets the folder id.
        /// </summary>
        /// <value>The folder id.</value>
        [DataMember(Name = "FolderId")]
        public int? FolderId { get; set; }

        /// <summary>
        /// Gets or sets the original id.
        /// </summary>
        /// <value>The original id.</value>
        [DataMember(Name = "OriginalId")]
        public int OriginalId { get; set; }

        /// <summary>
        /// Gets or sets the import id.
        /// </summary>
        /// <value>The import id.</value>
        [DataMember(Name = "ImportId")]
        public int ImportId { get; set; }

        /// <summary>
        /// Gets or sets the owner id.
        /// </summary>
        /// <value>The owner id.</value>
        [DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// Gets or sets the assigned to id.
        /// </summary>
        /// <value>The assigned to id.</value>
        [DataMember(Name = "AssigneeUserId")]
        public int AssigneeUserId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember(Name = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
        [DataMember(Name = "IsActive")]
        public bool? IsActive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is sequential.
        /// </summary>
        /// <value><c>true</c> if this instance is sequential; otherwise, <c>false</c>.</value>
        [DataMember(Name = "IsSequential")]
        public bool IsSequential { get; set; }

        /// <summary>
        /// Gets or sets the status code.
        /// </summary>
        /// <value>The status code.</value>
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        /// <summary>
        /// Gets or sets the priority code.
        /// </summary>
        /// <value>The priority code.</value>
        [DataMember(Name = "PriorityCode")]
        public string PriorityCode { get; set; }

        /// <summary>
        /// Gets or sets the type of the execution.
        /// </summary>
        /// <value>The type of the execution.</value>
        [DataMember(Name = "ExecutionType")]
        public string ExecutionType { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [DataMember(Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the est start.
        /// </summary>
        /// <value>The est start.</value>
        [DataMember(Name = "EstStart")]
        public DateTime EstStart { get; set; }

        /// <summary>
        /// Gets or sets the est finish.
        /// </summary>
        /// <value>The est finish.</value>
        [DataMember(Name = "EstFinish")]
        public DateTime EstFinish { get; set; }

        /// <summary>
        /// Gets or sets the act start.
        /// </summary>
        /// <value>The act start.</value>
        [DataMember(Name = "ActStart")]
        public DateTime ActStart { get; set; }

        /// <summary>
        /// Gets or sets the act finish.
        /// </summary>
        /// <value>The act finish.</value>
        [DataMember(Name = "ActFinish")]
        public DateTime ActFinish { get; set; }

        /// <summary>
        /// Gets or sets the pct complete.
        /// </summary>
        /// <value>The pct complete.</value>
        [DataMember(Name = "PctComplete")]
        public decimal PctComplete { get; set; }

        /// <summary>
        /// Gets or sets the est hrs.
        /// </summary>
        /// <value>The est hrs.</value>
        [DataMember(Name = "EstHrs")]
        public decimal EstHrs { get; set; }

        /// <summary>
        /// Gets or sets the act hrs.
        /// </summary>
        /// <value>The act hrs.</value>
        [DataMember(Name = "ActHrs")]
        public decimal ActHrs { get; set; }

        /// <summary>
        /// Gets or sets the est hrs remaining.
        /// </summary>
        /// <value>The est hrs remaining.</value>
        [DataMember(Name = "EstHrsRemaining")]
        public decimal EstHrsRemaining { get; set; }

        /// <summary>
        /// Gets or sets the default host id.
        /// </summary>
        /// <value>The default host id.</value>
        [DataMember(Name = "DefaultHostId")]
        [Description("The ID of the default host")]
        public int? DefaultHostId { get; set; }

        /// <summary>
        /// Gets or sets the custom1.
        /// </summary>
        /// <value>The custom1.</value>
        [DataMember(Name = "Custom1")]
        public string Custom1 { get; set; }

        /// <summary>
        /// Gets or sets the custom2.
        /// </summary>
        /// <value>The custom2.</value>
        [DataMember(Name = "Custom2")]
        public string Custom2 { get; set; }

        /// <summary>
        /// Gets or sets the custom3.
        /// </summary>
        /// <value>The custom3.</value>
        [DataMember(Name = "Custom3")]
        public string Custom3 { get; set; }

        /// <summary>
        /// Gets or sets the custom4.
        /// </summary>
        /// <value>The custom4.</value>
        [DataMember(Name = "Custom4")]
        public string Custom4 { get; set; }

        /// <summary>
        /// Gets or sets the custom5.
        /// </summary>
        /// <value>The custom5.</value>
        [DataMember(Name = "Custom5")]
        public string Custom5 { get; set; }

        /// <summary>
        /// Gets or sets the custom6.
        /// </summary>
        /// <value>The custom6.</value>
        [DataMember(Name = "Custom6")]
        public string Custom6 { get; set; }

        /// <summary>
        /// Gets or sets the custom7.
        /// </summary>
        /// <value>The custom7.</value>
        [DataMember(Name = "Custom7")]
        public string Custom7 { get; set; }

        /// <summary>
        /// Gets or sets the custom8.
        /// </summary>
        /// <value>The custom8.</value>
        [DataMember(Name = "Custom8")]
        public string Custom8 { get; set; }

        /// <summary>
        /// Gets or sets the custom9.
        /// </summary>
        /// <value>The custom9.</value>
        [DataMember(Name = "Custom9")]
        public string Custom9 { get; set; }

        /// <summary>
        /// Gets or sets the custom10.
        /// </summary>
        /// <value>The custom10.</value>
        [DataMember(Name = "Custom10")]
        public string Custom10 { get; set; }

        /// <summary>
        /// Gets or sets the custom11.
        /// </summary>
        /// <value>The custom11.</value>
        [DataMember(Name = "Custom11")]
        public string Custom11 { get; set; }

        /// <summary>
        /// Gets or sets the custom12.
        /// </summary>
        /// <value>The custom12.</value>
        [DataMember(Name = "Custom12")]
        public string Custom12 { get; set; }

        /// <summary>
        /// Gets or sets the custom13.
        /// </summary>
        /// <value>The custom13.</value>
        [DataMember(Name = "Custom13")]
        public string Custom13 { get; set; }

        /// <summary>
        /// Gets or sets the custom14.
        /// </summary>
        /// <value>The custom14.</value>
        [DataMember(Name = "Custom14")]
        public string Custom14 { get; set; }

        /// <summary>
        /// Gets or sets the custom15.
        /// </summary>
        /// <value>The custom15.</value>
        [DataMember(Name = "Custom15")]
        public string Custom15 { get; set; }

        /// <summary>
        /// Gets or sets the custom16.
        /// </summary>
        /// <value>The custom16.</value>
        [DataMember(Name = "Custom16")]
        public string Custom16 { get; set; }

        /// <summary>
        /// Gets or sets the custom17.
        /// </summary>
        /// <value>The custom17.</value>
        [DataMember(Name = "Custom17")]
        public string Custom17 { get; set; }

        /// <summary>
        /// Gets or sets the custom18.
        /// </summary>
        /// <value>The custom18.</value>
        [DataMember(Name = "Custom18")]
        public string Custom18 { get; set; }

        /// <summary>
        /// Gets or sets the custom19.
        /// </summary>
        /// <value>The custom19.</value>
        [DataMember(Name = "Custom19")]
        public string Custom19 { get; set; }

        /// <summary>
        /// Gets or sets the custom20.
        /// </summary>
        /// <value>The custom20.</value>
        [DataMember(Name = "Custom20")]
        public string Custom20 { get; set; }

        /// <summary>
        /// Gets or sets the custom21.
        /// </summary>
        /// <value>The custom21.</value>
        [DataMember(Name = "Custom21")]
        public string Custom21 { get; set; }

        /// <summary>
        /// Gets or sets the custom22.
        /// </summary>
        /// <value>The custom22.</value>
        [DataMember(Name = "Custom22")]
        public string Custom22 { get; set; }

        /// <summary>
        /// Gets or sets the custom23.
        /// </summary>
        /// <value>The custom23.</value>
        [DataMember(Name = "Custom23")]
        public string Custom23 { get; set; }

        /// <summary>
        /// Gets or sets the custom24.
        /// </summary>
        /// <value>The custom24.</value>
        [DataMember(Name = "Custom24")]
        public string Custom24 { get; set; }

        /// <summary>
        /// Gets or sets the custom25.
        /// </summary>
        /// <value>The custom25.</value>
        [DataMember(Name = "Custom25")]
        public string Custom25 { get; set; }

        /// <summary>
        /// Gets or sets the custom26.
        /// </summary>
        /// <value>The custom26.</value>
        [DataMember(Name = "Custom26")]
        public string Custom26 { get; set; }

        /// <summary>
        /// Gets or sets the custom27.
        /// </summary>
        /// <value>The custom27.</value>
        [DataMember(Name = "Custom27")]
        public string Custom27 { get; set; }

        /// <summary>
        /// Gets or sets the custom28.
        /// </summary>
        /// <value>The custom28.</value>
        [DataMember(Name = "Custom28")]
        public string Custom28 { get; set; }

        /// <summary>
        /// Gets or sets the custom29.
        /// </summary>
        /// <value>The custom29.</value>
        [DataMember(Name = "Custom29")]
        public string Custom29 { get; set; }

        /// <summary>
        /// Gets or sets the custom30.
        /// </summary>
        /// <value>The custom30.</value>
        [DataMember(Name = "Custom30")]
        public string Custom30 { get; set; }

        /// <summary>
        /// Gets or sets the custom31.
        /// </summary>
        /// <value>The custom31.</value>
        [DataMember(Name = "Custom31")]
        public string Custom31 { get; set; }

        /// <summary>
        /// Gets or sets the custom32.
        /// </summary>
        /// <value>The custom32.</value>
        [DataMember(Name = "Custom32")]
        public string Custom32 { get; set; }

        /// <summary>
        /// Gets or sets the custom33.
        /// </summary>
        /// <value>The custom33.</value>
        [DataMember(Name = "Custom33")]
        public string Custom33 { get; set; }

        /// <summary>
        /// Gets or sets the custom34.
        /// </summary>
        /// <value>The custom34.</value>
        [DataMember(Name = "Custom34")]
        public string Custom34 { get; set; }

        /// <summary>
        /// Gets or sets the custom35.
        /// </summary>
        /// <value>The custom35.</value>
        [DataMember(Name = "Custom35")]
        public string Custom35 { get; set; }

        /// <summary>
        /// Gets or sets the custom36.
        /// </summary>
        /// <value>The custom36.</value>
        [DataMember(Name = "Custom36")]
        public string Custom36 { get; set; }

        /// <summary>
        /// Gets or sets the custom37.
        /// </summary>
        /// <value>The custom37.</value>
        [DataMember(Name = "Custom37")]
        public string Custom37 { get; set; }

        /// <summary>
        /// Gets or sets the custom38.
        /// </summary>
        /// <value>The custom38.</value>
        [DataMember(Name = "Custom38")]
        public string Custom38 { get; set; }

        /// <summary>
        /// Gets or sets the custom39.
        /// </summary>
        /// <value>The custom39.</value>
        [DataMember(Name = "Custom39")]
        public string Custom39 { get; set; }

        /// <summary>
        /// Gets or sets the custom40.
        /// </summary>
        /// <value>The custom40.</value>
        [DataMember(Name = "Custom40")]
        public string Custom40 { get; set; }

        /// <summary>
        /// Gets or sets the custom41.
        /// </summary>
        /// <value>The custom41.</value>
        [DataMember(Name = "Custom41")]
        public string Custom41 { get; set; }

        /// <summary>
        /// Gets or sets the custom42.
        /// </summary>
        /// <value>The custom42.</value>
        [DataMember(Name = "Custom42")]
        public string Custom42 { get; set; }

        /// <summary>
        /// Gets or sets the custom43.
        /// </summary>
        /// <value>The custom43.</value>
        [DataMember(Name = "Custom43")]
        public string Custom43 { get; set; }

        /// <summary>
        /// Gets or sets the custom44.
        /// </summary>
        /// <value>The custom44.</value>
        [DataMember(Name = "Custom44")]
        public string Custom44 { get; set; }

        /// <summary>
        /// Gets or sets the custom45.
        /// </summary>
        /// <value>The custom45.</value>
        [DataMember(Name = "Custom45")]
        public string Custom45 { get; set; }

        /// <summary>
        /// Gets or sets the custom46.
        /// </summary>
        /// <value>The custom46.</value>
        [DataMember(Name = "Custom46")]
        public string Custom46 { get; set; }

        /// <summary>
        /// Gets or sets the custom47.
        /// </summary>
        /// <value>The custom47.</value>
        [DataMember(Name = "Custom47")]
        public string Custom47 { get; set; }

        /// <summary>
        /// Gets or sets the custom48.
        /// </summary>
        /// <value>The custom48.</value>
        [DataMember(Name = "Custom48")]
        public string Custom48 { get; set; }

        /// <summary>
        /// Gets or sets the custom49.
        /// </summary>
        /// <value>The custom49.</value>
        [DataMember(Name = "Custom49")]
        public string Custom49 { get; set; }

        /// <summary>
        /// Gets or sets the custom50.
        /// </summary>
        /// <value>The custom50.</value>
        [DataMember(Name = "Custom50")]
        public string Custom50 { get; set; }

        /// <summary>
        /// Gets or sets the custom51.
        /// </summary>
        /// <value>The custom51.</value>
        [DataMember(Name = "Custom51")]
        public string Custom51 { get; set; }

        /// <summary>
        /// Gets or sets the custom52.
        /// </summary>
        /// <value>The custom52.</value>
        [DataMember(Name = "Custom52")]
        public string Custom52 { get; set; }

        /// <summary>
        /// Gets or sets the custom53.
        /// </summary>
        /// <value>The custom53.</value>
        [DataMember(Name = "Custom53")]
        public string Custom53 { get; set; }

        /// <summary>
        /// Gets or sets the custom54.
        /// </summary>
        /// <value>The custom54.</value>
        [DataMember(Name = "Custom54")]
        public string Custom54 { get; set; }

        /// <summary>
        /// Gets or sets the custom55.
        /// </summary>
        /// <value>The custom55.</value>
        [DataMember(Name = "Custom55")]
        public string Custom55 { get; set; }

        /// <summary>
        /// Gets or sets the custom56.
        /// </summary>
        /// <value>The custom56.</value>
        [DataMember(Name = "Custom56")]
        public string Custom56 { get; set; }

        /// <summary>
        /// Gets or sets the custom57.
        /// </summary>
        /// <value>The custom57.</value>
        [DataMember(Name = "Custom57")]
        public string Custom57 { get; set; }

        /// <summary>
        /// Gets or sets the custom58.
        /// </summary>
        /// <value>The custom58.</value>
        [DataMember(Name = "Custom58")]
        public string Custom58 { get; set; }

        /// <summary>
        /// Gets or sets the custom59.
        /// </summary>
        /// <value>The custom59.</value>
        [DataMember(Name = "Custom59")]
        public string Custom59 { get; set; }

        /// <summary>
        /// Gets or sets the custom60.
        /// </summary>
        /// <value>The custom60.</value>
        [DataMember(Name = "Custom60")]
        public string Custom60 { get; set; }

        /// <summary>
        /// Gets or sets the custom61.
        /// </summary>
        /// <value>The custom61.</value>
        [DataMember(Name = "Custom61")]
        public string Custom61 { get; set; }

        /// <summary>
        /// Gets or sets the custom62.
        /// </summary>
        /// <value>The custom62.</value>
        [DataMember(Name = "Custom62")]
        public string Custom62 { get; set; }

        /// <summary>
        /// Gets or sets the custom63.
        /// </summary>
        /// <value>The custom63.</value>
        [DataMember(Name = "Custom63")]
        public string Custom63 { get; set; }

        /// <summary>
        /// Gets or sets the custom64.
        /// </summary>
        /// <value>The custom64.</value>
        [DataMember(Name = "Custom64")]
        public string Custom64 { get; set; }

        /// <summary>
        /// Gets or sets the custom65.
        /// </summary>
        /// <value>The custom65.</value>
        [DataMember(Name = "Custom65")]
        public string Custom65 { get; set; }

        /// <summary>
        /// Gets or sets the custom66.
        /// </summary>
        /// <value>The custom66.</value>
        [DataMember(Name = "Custom66")]
        public string Custom66 { get; set; }

        /// <summary>
        /// Gets or sets the custom67.
        /// </summary>
        /// <value>The custom67.</value>
        [DataMember(Name = "Custom67")]
        public string Custom67 { get; set; }

        /// <summary>
        /// Gets or sets the custom68.
        /// </summary>
        /// <value>The custom68.</value>
        [DataMember(Name = "Custom68")]
        public string Custom68 { get; set; }

        /// <summary>
        /// Gets or sets the custom69.
        /// </summary>
        /// <value>The custom69.</value>
        [DataMember(Name = "Custom69")]
        public string Custom69 { get; set; }

        /// <summary>
        /// Gets or sets the custom70.
        /// </summary>
        /// <value>The custom70.</value>
        [DataMember(Name = "Custom70")]
        public string Custom70 { get; set; }

        /// <summary>
        /// Gets or sets the custom71.
        /// </summary>
        /// <value>The custom71.</value>
        [DataMember(Name = "Custom71")]
        public string Custom71 { get; set; }

        /// <summary>
        /// Gets or sets the custom72.
        /// </summary>
        /// <value>The custom72.</value>
        [DataMember(Name = "Custom72")]
        public string Custom72 { get; set; }

        /// <summary>
        /// Gets or sets the custom73.
        /// </summary>
        /// <value>The custom73.</value>
        [DataMember(Name = "Custom73")]
        public string Custom73 { get; set; }

        /// <summary>
        /// Gets or sets the custom74.
        /// </summary>
        /// <value>The custom74.</value>
        [DataMember(Name = "Custom74")]
        public string Custom74 { get; set; }

        /// <summary>
        /// Gets or sets the custom75.
        /// </summary>
        /// <value>The custom75.</value>
        [DataMember(Name = "Custom75")]
        public string Custom75 { get; set; }

        /// <summary>
        /// Gets or sets the custom76.
        /// </summary>
        /// <value>The custom76.</value>
        [DataMember(Name = "Custom76")]
        public string Custom76 { get; set; }

        /// <summary>
        /// Gets or sets the custom77.
        /// </summary>
        /// <value>The custom77.</value>
        [DataMember(Name = "Custom77")]
        public string Custom77 { get; set; }

        /// <summary>
        /// Gets or sets the custom78.
        /// </summary>
        /// <value>The custom78.</value>
        [DataMember(Name = "Custom78")]
        public string Custom78 { get; set; }

        /// <summary>
        /// Gets or sets the custom79.
        /// </summary>
        /// <value>The custom79.</value>
        [DataMember(Name = "Custom79")]
        public string Custom79 { get; set; }

        /// <summary>
        /// Gets or sets the custom80.
        /// </summary>
        /// <value>The custom80.</value>
        [DataMember(Name = "Custom80")]
        public string Custom80 { get; set; }

        /// <summary>
        /// Gets or sets the custom81.
        /// </summary>
        /// <value>The custom81.</value>
        [DataMember(Name = "Custom81")]
        public string Custom81 { get; set; }

        /// <summary>
        /// Gets or sets the custom82.
        /// </summary>
        /// <value>The custom82.</value>
        [DataMember(Name = "Custom82")]
        public string Custom82 { get; set; }

        /// <summary>
        /// Gets or sets the custom83.
        /// </summary>
        /// <value>The custom83.</value>
        [DataMember(Name = "Custom83")]
        public string Custom83 { get; set; }

        /// <summary>
        /// Gets or sets the custom84.
        /// </summary>
        /// <value>The custom84.</value>
        [DataMember(Name = "Custom84")]
        public string Custom84 { get; set; }

        /// <summary>
        /// Gets or sets the custom85.
        /// </summary>
        /// <value>The custom85.</value>
        [DataMember(Name = "Custom85")]
        public string Custom85 { get; set; }

        /// <summary>
        /// Gets or sets the custom86.
        /// </summary>
        /// <value>The custom86.</value>
        [DataMember(Name = "Custom86")]
        public string Custom86 { get; set; }

        /// <summary>
        /// Gets or sets the custom87.
        /// </summary>
        /// <value>The custom87.</value>
        [DataMember(Name = "Custom87")]
        public string Custom87 { get; set; }

        /// <summary>
        /// Gets or sets the custom88.
        /// </summary>
        /// <value>The custom88.</value>
        [DataMember(Name = "Custom88")]
        public string Custom88 { get; set; }

        /// <summary>
        /// Gets or sets the custom89.
        /// </summary>
        /// <value>The custom89.</value>
        [DataMember(Name = "Custom89")]
        public string Custom89 { get; set; }

        /// <summary>
        /// Gets or sets the custom90.
        /// </summary>
        /// <value>The custom90.</value>
        [DataMember(Name = "Custom90")]
        public string Custom90 { get; set; }

        /// <summary>
        /// Gets or sets the project id.
        /// </summary>
        /// <value>The project id.</value>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is sequential request.
        /// </summary>
        /// <value><c>true</c> if this instance is sequential request; otherwise, <c>false</c>.</value>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
