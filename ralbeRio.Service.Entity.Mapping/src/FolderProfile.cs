using AutoMapper;
using ralbeRio.Service.Entity.UI.Folder;
using ralbeRio.Service.Entity.UI.Folder.Defect;
using ralbeRio.Service.Entity.UI.Folder.ProjectTask;
using ralbeRio.Service.Entity.UI.Folder.Release;
using ralbeRio.Service.Entity.UI.Folder.Requirement;
using ralbeRio.Service.Entity.UI.Folder.Test;
using ralbeRio.Service.Entity.UI.Folder.TestConfiguration;
using ralbeRio.Service.Entity.UI.Folder.TestSet;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// AutoMapper profile for the folders of each entity (FolderService): a new folder from its post request, the
    /// members a patch request sends over the stored folder, and the folder as the service answers it.
    /// </summary>
    public class FolderProfile : Profile
    {
        public FolderProfile()
        {
            CreateMap<Folder, FolderResponseFull>()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.FolderName));

            // A new folder is active (the post requests carry no IsActive).
            Post<DefectFolderPostRequest>();
            Post<ReleaseFolderPostRequest>();
            Post<RequirementFolderPostRequest>();
            Post<TestFolderPostRequest>();
            Post<TestSetFolderPostRequest>();
            Post<TestConfigurationFolderPostRequest>();
            Post<ProjectTaskFolderPostRequest>();

            // A patch changes only the members it sends (FolderName, Description, ParentId, IsActive).
            Patch<DefectFolderPatchRequest>();
            Patch<ReleaseFolderPatchRequest>();
            Patch<RequirementFolderPatchRequest>();
            Patch<TestFolderPatchRequest>();
            Patch<TestSetFolderPatchRequest>();
            Patch<TestConfigurationFolderPatchRequest>();
            Patch<ProjectTaskFolderPatchRequest>();
        }

        private void Post<TRequest>()
        {
            CreateMap<TRequest, Folder>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => true));
        }

        private void Patch<TRequest>()
        {
            CreateMap<TRequest, Folder>()
                .ForAllMembers(o => o.Condition((request, folder, member) => member != null));
        }
    }
}
