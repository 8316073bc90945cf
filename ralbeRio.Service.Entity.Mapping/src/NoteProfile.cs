/*
 * Registers AutoMapper maps for notes: a response map, a create map per item kind built by Post,
 * and an update map per item kind built by Patch. Post fixes the note's owner from the request's
 * Id and the entity code read from the type's attribute when the profile is built. Patch maps onto
 * a note given as the destination and touches only one member.
 */
using System.Reflection;
using AutoMapper;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Note;
using ralbeRio.Service.Entity.UI.Note.Defect;
using ralbeRio.Service.Entity.UI.Note.List;
using ralbeRio.Service.Entity.UI.Note.ProjectTask;
using ralbeRio.Service.Entity.UI.Note.Release;
using ralbeRio.Service.Entity.UI.Note.Requirement;
using ralbeRio.Service.Entity.UI.Note.Test;
using ralbeRio.Service.Entity.UI.Note.TestConfiguration;
using ralbeRio.Service.Entity.UI.Note.TestHost;
using ralbeRio.Service.Entity.UI.Note.TestSchedule;
using ralbeRio.Service.Entity.UI.Note.TestSet;
using domain = ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// AutoMapper profile for the notes of each item (NoteService). The request's Id names the item that holds the
    /// note and its entity code is the one of the request's EntityCodeSpecificRequest attribute; a patch changes the
    /// description of the stored note alone.
    /// </summary>
    public class NoteProfile : Profile
    {
        public NoteProfile()
        {
            // UpdateUser is filled from the note's UserName; the other members map by name.
            CreateMap<domain.Note, NoteResponse>()
                .ForMember(d => d.UpdateUser, o => o.MapFrom(s => s.UserName));

            Post<DefectNotePostRequest>();
            Post<ReleaseNotePostRequest>();
            Post<RequirementNotePostRequest>();
            Post<TestNotePostRequest>();
            Post<TestSetNotePostRequest>();
            Post<TestConfigurationNotePostRequest>();
            Post<TestScheduleNotePostRequest>();
            Post<TestHostNotePostRequest>();
            Post<ProjectTaskNotePostRequest>();
            Post<ListNotePostRequest>();

            Patch<DefectNotePatchRequest>();
            Patch<ReleaseNotePatchRequest>();
            Patch<RequirementNotePatchRequest>();
            Patch<TestNotePatchRequest>();
            Patch<TestSetNotePatchRequest>();
            Patch<TestConfigurationNotePatchRequest>();
            Patch<TestScheduleNotePatchRequest>();
            Patch<TestHostNotePatchRequest>();
            Patch<ProjectTaskNotePatchRequest>();
            Patch<ListNotePatchRequest>();
        }

        private void Post<TRequest>() where TRequest : IEntityIdSpecificDto<int>
        {
            // Read once here; a request type without the attribute makes this line throw while the
            // profile is built.
            var entityCode = typeof(TRequest).GetCustomAttribute<EntityCodeSpecificRequestAttribute>().EntityCode.ToString();
            // Members other than Id, FKId and EntityCode map by name.
            CreateMap<TRequest, domain.Note>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.FKId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => entityCode));
        }

        private void Patch<TRequest>()
        {
            // Description is copied only when the request's value is not null, so a patch without
            // one keeps the stored text, while an empty string replaces it. Every other member, Id
            // and FKId included, keeps the destination's value.
            CreateMap<TRequest, domain.Note>()
                .ForMember(d => d.Description, o => o.Condition((request, note, member) => member != null))
                .ForAllOtherMembers(o => o.Ignore());
        }
    }
}
