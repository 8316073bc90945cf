/*
 * AutoMapper profile that converts extended-attribute rows to the domain object and back. Nullable
 * count and user/folder id columns become 0 in the domain, and 0 goes back as null. The Y/N text
 * flag becomes a bool. A stored 0 comes back as null after a round trip, and a null flag comes
 * back as "Y".
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class ExtendedAttributesProfile : Profile
    {
        public ExtendedAttributesProfile()
        {
            // Each nullable int column reads as 0 when null. For example, NbrFiles null gives 0
            // and NbrFiles 3 stays 3.
            CreateMap<TableExtendedAttribute, ZALNETIA.Common.Domain.ExtendedAttributes>()
                .ForMember(dest => dest.NbrFiles, o => o.MapFrom(s => s.NbrFiles ?? 0))    
                .ForMember(dest => dest.NbrNotes, o => o.MapFrom(s => s.NbrNotes ?? 0))      
                .ForMember(dest => dest.NbrEvents, o => o.MapFrom(s => s.NbrEvents ?? 0))    
                .ForMember(dest => dest.NbrTasks, o => o.MapFrom(s => s.NbrTasks ?? 0))      
                .ForMember(dest => dest.NbrFilesNotSecured, o => o.MapFrom(s => s.NbrFilesNotSecured ?? 0))  
                .ForMember(dest => dest.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))      
                .ForMember(dest => dest.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId ?? 0))  
                .ForMember(dest => dest.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId ?? 0))  
                .ForMember(dest => dest.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId ?? 0)) 
                .ForMember(dest => dest.NbrEscalations, o => o.MapFrom(s => s.NbrEscalations ?? 0))
                .ForMember(d => d.FolderIsActive, o =>  o.MapFrom(s => s.FolderIsActive == "Y" || s.FolderIsActive == null))
                ;

            // This is the reverse of the map above: a domain value of 0 is written as null, so
            // NbrFiles 0 is stored as null and NbrTasks 2 as 2.
            CreateMap<ZALNETIA.Common.Domain.ExtendedAttributes, TableExtendedAttribute>()
                .ForMember(dest => dest.NbrFiles, o => o.MapFrom(s => (s.NbrFiles == 0) ? (int?)null : s.NbrFiles))   
                .ForMember(dest => dest.NbrNotes, o => o.MapFrom(s =>(s.NbrNotes == 0) ? (int?)null : s.NbrNotes))      
                .ForMember(dest => dest.NbrEvents, o => o.MapFrom(s => (s.NbrEvents == 0) ? (int?)null : s.NbrEvents))    
                .ForMember(dest => dest.NbrTasks, o => o.MapFrom(s => (s.NbrTasks == 0) ? (int?)null : s.NbrTasks))      
                .ForMember(dest => dest.NbrFilesNotSecured, o => o.MapFrom(s => (s.NbrFilesNotSecured == 0) ? (int?)null : s.NbrFilesNotSecured))  
                .ForMember(dest => dest.FolderId, o => o.MapFrom(s => (s.FolderId == 0) ? (int?)null : s.FolderId))      
                .ForMember(dest => dest.AssigneeUserId, o => o.MapFrom(s => (s.AssigneeUserId == 0) ? (int?)null : s.AssigneeUserId)) 
                .ForMember(dest => dest.OwnerUserId, o => o.MapFrom(s =>(s.OwnerUserId == 0) ? (int?)null : s.OwnerUserId))   
                .ForMember(dest => dest.UpdateUserId, o => o.MapFrom(s => (s.UpdateUserId == 0) ? (int?)null : s.UpdateUserId))  
                .ForMember(dest => dest.NbrEscalations, o => o.MapFrom(s => (s.NbrEscalations == 0) ? (int?)null : s.NbrEscalations))
                .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive ? "Y" : "N"))
                ;
        }
    }
}
