/*
 * Describes the POST request that asks for the project-task folder structure matching a
 * FullFolderName, answered with a ComboboxResponse. ProjectId comes from the path. FullFolderName
 * is not part of the route, so it must arrive with the rest of the request.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Folder.ProjectTask
{
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/folders/structurebyname", "POST", Summary = "Returns the structure of folders by FullFolderName")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFoldersStructureByNamePostRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
    	/// <summary>
    	/// Unique identifier of the project
    	/// </summary>
    	[DataMember(Name = "ProjectId", IsRequired = true)]
    	[ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path", Description = "The Id of the project")]
    	public int ProjectId
    	{
    		get;
    		set;
    	}

    	/// <summary>
    	/// FullFolderName
    	/// </summary>
    	[DataMember(Name = "FullFolderName")]
    	[Description("FullFolderName")]
    	public string FullFolderName
    	{
    		// FullFolderName has no IsRequired flag, so it stays null when the client leaves it
    		// out.
    		get;
    		set;
    	}
    }
}
