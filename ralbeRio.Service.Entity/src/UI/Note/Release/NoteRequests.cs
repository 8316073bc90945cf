/*
 * Declares the ServiceStack request messages for reading, listing, adding, updating and deleting
 * notes on releases, defects and project tasks, each bound to a route under
 * /ui/projects/{ProjectId}. The placeholders in each route template are filled from the URL into
 * the properties with the same names, and the DataMember names fix the serialized field names.
 * Each class also carries an entity code that matches the item kind in its route segment. Every
 * Post, Patch and Delete request implements ISequentialDto and takes an IsSequentialRequest query
 * flag, which none of the Get requests have. The IReturn declarations tell typed clients which
 * response type to expect: NoteResponse for single notes and ResponseNoteCollection for lists.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Note.Release
{
    /// <summary>
    /// Reads one note of a release. The route has three placeholders, and each one must match a
    /// property name exactly, so renaming ProjectId, Id or NoteId silently breaks binding from the
    /// URL. The EntityCodeSpecificRequest value must agree with the "releases" segment of the
    /// route.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/releases/{Id}/notes/{NoteId}", HttpMethods.Get)]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseNoteGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<NoteResponse>
    {
        /// <summary>
        /// Project that scopes the lookup; it is an int, so when it is absent it reads as 0 rather
        /// than null.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Id is the release that owns the note, not the note itself; the note's own key is in
        /// NoteId.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Key of the single note to return; this is the only property that separates this route
        /// from the list route below.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", ParameterType = "path", IsRequired = true)]
        public int NoteId
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Lists the notes of a release. It shares the path prefix with the by-id request but has no
    /// {NoteId} segment, and it declares ResponseNoteCollection instead of NoteResponse as its
    /// result.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/releases/{Id}/notes", HttpMethods.Get)]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseNoteGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>,
        IReturn<ResponseNoteCollection>
    {
        /// <summary>
        /// Bound from the {ProjectId} path segment; IsRequired on both attributes marks it as
        /// mandatory in serialization and in the API metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Release whose notes are listed.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Updates a note of a release. It uses the same path as the by-id Get and is told apart only
    /// by the Patch verb, so changing either template alone would split them.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/releases/{Id}/notes/{NoteId}", HttpMethods.Patch)]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseNotePatchRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<NoteResponse>, ISequentialDto
    {
        /// <summary>
        /// Not named in the route, so it must come from the request body or query string. It is a
        /// reference type, so omitting it leaves it null, unlike the int keys, which default to 0.
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The note’s contents")]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Project that contains the release; taken from the URL path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Release that owns the note being updated.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Note to update; taken from the {NoteId} path segment.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", ParameterType = "path", IsRequired = true)]
        public int NoteId
        {
            get;
            set;
        }

        /// <summary>
        /// Optional query flag required by ISequentialDto; when a caller omits it, it stays false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Adds a note to a release. There is no {NoteId} in the route because the note does not exist
    /// yet, and the reply is a single NoteResponse.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/releases/{Id}/notes", HttpMethods.Post)]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseNotePostRequest : IRequestDto, IProjectSpecificDto, IReturn<NoteResponse>, IEntityIdSpecificDto<int>, ISequentialDto
    {
        /// <summary>
        /// Body text of the new note; it is the only content property, and everything else
        /// identifies where the note goes.
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The note’s contents")]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Project scope taken from the path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Release that receives the new note.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Same optional query flag as on the Patch request; it defaults to false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest
        {
            get;
            set;
        }
    }
}

namespace ralbeRio.Service.Entity.UI.Note.Defect
{
    /// <summary>
    /// Deletes a note from a defect. Unlike the other mutating requests, it declares no IReturn
    /// type, so typed clients get no declared response body. The Notes text states that the defect
    /// must exist and that the caller needs the Update privilege.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/notes/{NoteId}", HttpMethods.Delete, 
        Summary = "Deletes a note (comment) from an item", 
        Notes = "The project with the specified ID must exist. The defect with the specified ID must exist. " +
            "The authenticating user must have the Update privilege for the defect that contains the note.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectNoteDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto
    {
        /// <summary>
        /// The ApiMember Description text only feeds the generated API documentation; binding still
        /// depends on the property name matching {ProjectId}.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the defect belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Defect whose note is removed; the URL segment is "bugs", but the entity code is Defect.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the defect whose note will be deleted", ParameterType = "path", IsRequired = true)]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Note to delete, taken from the path.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", Description = "The ID of the note to delete", ParameterType = "path", IsRequired = true)]
        public int NoteId
        {
            get;
            set;
        }

        /// <summary>
        /// Optional sequencing flag from the query string; it defaults to false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Reads one note of a defect. It has the same path as the Patch and Delete requests and is
    /// selected by the Get verb; per its Notes text, only the Read privilege is needed.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/notes/{NoteId}", HttpMethods.Get, 
        Summary = "Returns the note (comment) added to the defect", 
        Notes = "The project with the specified ID must exist. The defect with the specified ID must exist. " +
            "The authenticating user must have the Read privilege for the defect that contains the note.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectNoteGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<NoteResponse>
    {
        /// <summary>
        /// Project of the defect, bound from the path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the defect belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Defect that owns the requested note.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the defect whose note you want to get", ParameterType = "path", IsRequired = true)]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Key of the note to return.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", Description = "The ID of the note to get", ParameterType = "path", IsRequired = true)]
        public int NoteId
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Lists every note on a defect. Its only inputs are the project and defect keys, both taken
    /// from the path, and it has no paging or filter properties.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/notes", HttpMethods.Get, 
        Summary = "Returns the list of notes (comments) added to the defect", 
        Notes = "The project with the specified ID must exist. This operation returns notes associated with an entity (item) in QAComplete. " +
            "The authenticating user must have the Read privilege for the item to which notes belong")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectNoteGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseNoteCollection>
    {
        /// <summary>
        /// Bound from the {ProjectId} segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the defect belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Defect whose notes are listed.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the defect whose notes you want to get", ParameterType = "path", IsRequired = true)]
        public int Id
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Updates a note on a defect. Description is the only editable property; the three int keys
    /// only locate the note.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/notes/{NoteId}", HttpMethods.Patch, 
        Summary = "Updates the specified fields of the note (comment)", 
        Notes = "The project with the specified ID must exist. The defect with the specified ID must exist. " +
            "The authenticating user must have the Update privilege for the defect that contains the note.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectNotePatchRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<NoteResponse>, ISequentialDto
    {
        /// <summary>
        /// New note text, taken from outside the path; it is null when it is not sent.
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The note’s contents")]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Project of the defect.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the defect belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Defect that owns the note being changed.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the defect whose note will be updated", ParameterType = "path", IsRequired = true)]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Note being changed, taken from the path.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", Description = "The ID of the note to update", ParameterType = "path", IsRequired = true)]
        public int NoteId
        {
            get;
            set;
        }

        /// <summary>
        /// Optional sequencing flag from the query string.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Adds a note to a defect. It mirrors the release Post request but adds Summary and Notes text
    /// to the route for the API documentation.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/notes", HttpMethods.Post, 
        Summary = "Adds a new note (comment) to the defect", 
        Notes = "The project with the specified ID must exist. The defect with the specified ID must exist. " +
            "The authenticating user must have the Update privilege for the defect to which the node will be added")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectNotePostRequest : IRequestDto, IProjectSpecificDto, IReturn<NoteResponse>,
        IEntityIdSpecificDto<int>, ISequentialDto
    {
        /// <summary>
        /// Text of the new note.
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The note’s contents")]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Project of the defect, taken from the path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the defect belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// The defect to which the note is added.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the item to which the note will be added", ParameterType = "path", IsRequired = true)]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Optional sequencing flag; it defaults to false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest
        {
            get;
            set;
        }
    }
}

namespace ralbeRio.Service.Entity.UI.Note.ProjectTask
{
    /// <summary>
    /// Deletes a note from a project task. Its shape matches the defect Delete request except for
    /// the "projecttasks" route segment and the ProjectTask entity code, which must be kept in
    /// step.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/notes/{NoteId}", HttpMethods.Delete,
        Summary = "Deletes a note (comment) from an item",
        Notes = "The project with the specified ID must exist. The ProjectTask with the specified ID must exist. " +
            "The authenticating user must have the Update privilege for the ProjectTask that contains the note.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskNoteDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto
    {
        /// <summary>
        /// Project of the task, taken from the path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the ProjectTask belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Task whose note is deleted.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the ProjectTask whose note will be deleted", ParameterType = "path", IsRequired = true)]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Note to delete.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", Description = "The ID of the note to delete", ParameterType = "path", IsRequired = true)]
        public int NoteId
        {
            get;
            set;
        }

        /// <summary>
        /// Optional sequencing flag from the query string.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Reads one note of a project task; it shares its path with the task's Patch and Delete
    /// requests and is told apart by the Get verb.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/notes/{NoteId}", HttpMethods.Get,
        Summary = "Returns the note (comment) added to the ProjectTask", 
        Notes = "The project with the specified ID must exist. The ProjectTask with the specified ID must exist. " +
            "The authenticating user must have the Read privilege for the ProjectTask that contains the note.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskNoteGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<NoteResponse>
    {
        /// <summary>
        /// Project of the task.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the ProjectTask belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Task that owns the note.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the ProjectTask whose note you want to get", ParameterType = "path", IsRequired = true)]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Note to return.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", Description = "The ID of the note to get", ParameterType = "path", IsRequired = true)]
        public int NoteId
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Lists the notes of a project task and returns a ResponseNoteCollection; like the other list
    /// requests, it has no NoteId.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/notes", HttpMethods.Get,
        Summary = "Returns the list of notes (comments) added to the ProjectTask", 
        Notes = "The project with the specified ID must exist. This operation returns notes associated with an entity (item) in QAComplete. " +
            "The authenticating user must have the Read privilege for the item to which notes belong")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskNoteGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseNoteCollection>
    {
        /// <summary>
        /// Project of the task.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the ProjectTask belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Task whose notes are listed.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the ProjectTask whose notes you want to get", ParameterType = "path", IsRequired = true)]
        public int Id
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Updates a note on a project task, with Description as the only content field.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/notes/{NoteId}", HttpMethods.Patch,
        Summary = "Updates the specified fields of the note (comment)", 
        Notes = "The project with the specified ID must exist. The ProjectTask with the specified ID must exist. " +
            "The authenticating user must have the Update privilege for the ProjectTask that contains the note.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskNotePatchRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<NoteResponse>, ISequentialDto
    {
        /// <summary>
        /// New note text; it is null when it is omitted.
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The note’s contents")]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Project of the task.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the ProjectTask belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Task that owns the note.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the ProjectTask whose note will be updated", ParameterType = "path", IsRequired = true)]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Note to update.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", Description = "The ID of the note to update", ParameterType = "path", IsRequired = true)]
        public int NoteId
        {
            get;
            set;
        }

        /// <summary>
        /// Optional sequencing flag.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Adds a note to a project task; the route has no {NoteId}, and the reply is the single
    /// created note as a NoteResponse.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/notes", HttpMethods.Post, 
        Summary = "Adds a new note (comment) to the ProjectTask", 
        Notes = "The project with the specified ID must exist. The ProjectTask with the specified ID must exist. " +
            "The authenticating user must have the Update privilege for the ProjectTask to which the node will be added")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskNotePostRequest : IRequestDto, IProjectSpecificDto, IReturn<NoteResponse>,
        IEntityIdSpecificDto<int>, ISequentialDto
    {
        /// <summary>
        /// Text of the new note.
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The note’s contents")]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Project of the task.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the ProjectTask belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Task that receives the note.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the item to which the note will be added", ParameterType = "path", IsRequired = true)]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Optional sequencing flag from the query string; it defaults to false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest
        {
            get;
            set;
        }
    }
}
