/*
 * AutoMapper profile that converts between the stored ListAlert record and its UI shapes: record
 * to single response, response back to record, a post request into a new record, and a patch
 * request onto an existing one. Members not listed explicitly are matched by name. Each Ignore
 * keeps that destination member out of the mapping, so configuration validation does not report it
 * as unmapped and the mapper never writes it.
 */
using AutoMapper;
using ServiceStack.Text;
using ralbeRio.Service.Entity.UI.ListAlert;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping
{
  /// <summary>
  /// Maps take effect only once this profile is added to a mapper configuration.
  /// </summary>
  public class ListAlertProfile : Profile
  {
    /// <summary>
    /// The four maps are independent, so the order they are registered in does not matter.
    /// </summary>
    public ListAlertProfile()
    {
      // The record keeps EventRule as the plain alert rule name; it is passed through as is.
      CreateMap<ListAlert, ListAlertResponseSingle>()  
        .ForMember(d => d.EventRule, o => o.MapFrom(s => s.EventRule));

      // Group, delivery flags, entity name and the all-projects email flag are never taken from
      // the response. They keep their current values when mapping onto an existing record, or
      // their defaults on a new one.
      CreateMap<ListAlertResponseSingle, ListAlert>()
         .ForMember(d => d.GroupType, o => { o.Ignore(); })
         .ForMember(d => d.GroupId, o => { o.Ignore(); })
         .ForMember(d => d.IsEmail, o => { o.Ignore(); })
         .ForMember(d => d.IsInbox, o => { o.Ignore(); })
         .ForMember(d => d.IsFax, o => { o.Ignore(); })
         .ForMember(d => d.EntityName, o => { o.Ignore(); })
         .ForMember(d => d.IsEmailForAllProjects, o => { o.Ignore(); });
           
      // Only the six content fields come from the request. Identity, ownership, flags and both
      // dates stay at their defaults, so the caller must set them after mapping. For example, Id
      // and DateCreated remain default on the new object.
      CreateMap<ListAlertPostRequest, ListAlert>()
         .ForMember(d => d.Title, o => o.MapFrom(s => s.Title))           
         .ForMember(d => d.Description, o => o.MapFrom(s => s.Description))
         .ForMember(d => d.EventRule, o => o.MapFrom(s => s.EventRule))
         .ForMember(d => d.ColName, o => o.MapFrom(s => s.ColName))
         .ForMember(d => d.OnUpdateValue, o => o.MapFrom(s => s.OnUpdateValue))
         .ForMember(d => d.AlertMessage, o => o.MapFrom(s => s.AlertMessage))                
         .ForMember(d => d.Id, o => { o.Ignore(); })     
         .ForMember(d => d.ProjectId, o => { o.Ignore(); })        
         .ForMember(d => d.GroupType, o => { o.Ignore(); })
         .ForMember(d => d.GroupId, o => { o.Ignore(); })
         .ForMember(d => d.AppCode, o => { o.Ignore(); }) 
         .ForMember(d => d.UserId, o => { o.Ignore(); })
         .ForMember(d => d.EntityCode, o => { o.Ignore(); })
         .ForMember(d => d.ListTypeCode, o => { o.Ignore(); })    
         .ForMember(d => d.DeptId, o => { o.Ignore(); })
         .ForMember(d => d.UserName, o => { o.Ignore(); })       
         .ForMember(d => d.UpdateUserId, o => { o.Ignore(); })             
         .ForMember(d => d.IsInbox, o => { o.Ignore(); })
         .ForMember(d => d.IsEmail, o => { o.Ignore(); })
         .ForMember(d => d.IsFax, o => { o.Ignore(); })
         .ForMember(d => d.DateCreated, o => { o.Ignore(); })
         .ForMember(d => d.DateUpdated, o => { o.Ignore(); })
         .ForMember(d => d.EntityName, o => { o.Ignore(); })
         .ForMember(d => d.IsEmailForAllProjects, o => { o.Ignore(); });
                                                                   
      // Each Condition skips a null member, so mapping onto an existing record changes only the
      // supplied fields. With Title "X" and Description null, Title becomes "X" and Description is
      // kept. An empty string is not null and does overwrite. Unlike the post map, Id is not
      // ignored here.
      CreateMap<ListAlertPatchRequest, ListAlert>()
        .ForMember(d => d.Title, o => o.Condition(s => s.Title != null))           
        .ForMember(d => d.Description, o => o.Condition(s => s.Description != null))
        .ForMember(d => d.EventRule, o => o.Condition(s => s.EventRule != null))
        .ForMember(d => d.ColName, o => o.Condition(s => s.ColName != null))
        .ForMember(d => d.OnUpdateValue, o => o.Condition(s => s.OnUpdateValue != null))
        .ForMember(d => d.AlertMessage, o => o.Condition(s => s.AlertMessage != null))            
        .ForMember(d => d.ProjectId, o => { o.Ignore(); })        
        .ForMember(d => d.GroupType, o => { o.Ignore(); })
        .ForMember(d => d.GroupId, o => { o.Ignore(); })        
        .ForMember(d => d.AppCode, o => { o.Ignore(); }) 
        .ForMember(d => d.UserId, o => { o.Ignore(); })
        .ForMember(d => d.EntityCode, o => { o.Ignore(); })
        .ForMember(d => d.ListTypeCode, o => { o.Ignore(); })    
        .ForMember(d => d.DeptId, o => { o.Ignore(); })
        .ForMember(d => d.UserName, o => { o.Ignore(); })       
        .ForMember(d => d.UpdateUserId, o => { o.Ignore(); })             
        .ForMember(d => d.IsInbox, o => { o.Ignore(); }) 
        .ForMember(d => d.IsEmail, o => { o.Ignore(); })  
        .ForMember(d => d.IsFax, o => { o.Ignore(); })  
        .ForMember(d => d.DateCreated, o => { o.Ignore(); })  
        .ForMember(d => d.DateUpdated, o => { o.Ignore(); })  
        .ForMember(d => d.EntityName, o => { o.Ignore(); })      
        .ForMember(d => d.IsEmailForAllProjects, o => { o.Ignore(); });
    }
  }
}
