/*
 * Converts project tasks between the domain model and the two database shapes, a writable task
 * table row and a richer read-only task view row, using AutoMapper. The domain side uses sentinels
 * where the database side uses nulls: zero for numbers, DateTime.MinValue for dates, and bool
 * flags where the database stores "Y"/"N" strings. Writes go domain to table, reads come from
 * either the view or the table, and each reverse map turns the sentinel back so a value makes the
 * round trip unchanged. Members not configured here are matched by name under AutoMapper's usual
 * conventions.
 */
using System;
using AutoMapper;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// Registered with AutoMapper like any Profile, so its maps are in place only once the mapper
    /// configuration has been built from it; mapping calls elsewhere depend on these exact type
    /// pairs being declared here.
    /// </summary>
    public class TaskProfile : Profile
    {
        /// <summary>
        /// The four maps form two pairs: domain to table with table to domain, and domain to view
        /// with view to domain. A field added to one side of a pair usually needs matching handling
        /// on the other, or the round trip will lose it. Zero-to-null and null-to-zero mean a real
        /// zero (for example 0 actual hours) is stored as null and read back as 0, so zero and "not
        /// set" cannot be told apart. FormatVersion is ignored on the write map, so mapping leaves
        /// whatever value the destination row already has. TaskTypeCode is written as
        /// "ProjectTasks" whatever the source holds.
        /// </summary>
        public TaskProfile()
        {
            // *** Model -> Table ***
            this.CreateMap<Common.Domain.ProjectTask, TableTask>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId == 0 ? null : (int?) s.OwnerUserId))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId == 0 ? null : (int?)s.AssigneeUserId))
                .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart == DateTime.MinValue ? null : (DateTime?)s.EstStart))
                .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish == DateTime.MinValue ? null : (DateTime?)s.EstFinish))
                .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == DateTime.MinValue ? null : (DateTime?)s.ActStart))
                .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == DateTime.MinValue ? null : (DateTime?)s.ActFinish))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s == null || s.ActHrs == 0 ? null : (decimal?)s.ActHrs))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s == null || s.EstHrs == 0 ? null : (decimal?)s.EstHrs))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s == null || s.EstHrsRemaining == 0 ? null : (decimal?)s.EstHrsRemaining))
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s == null || s.PctComplete == 0 ? null : (byte?)s.PctComplete))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId == 0 ? null : (int?)s.FolderId))
                .ForMember(x => x.IsOnActivityRpt, o => o.MapFrom(s => s.IsOnActivityRpt ? "Y" : "N"))
                .ForMember(x => x.IsRecurring, o => o.MapFrom(s => s.IsRecurring ? "Y" : "N"))
                .ForMember(x => x.IsMeeting, o => o.MapFrom(s => s.IsMeeting ? "Y" : "N"))
				.ForMember(d => d.FormatVersion, o => o.Ignore())
                .ForMember(x => x.TaskTypeCode, o => o.MapFrom(s => "ProjectTasks"))           // always constant
                ;

            // Builds a view row from a domain task with the same sentinel-to-null rules as the
            // table map, plus the view-only columns. FolderIsActive becomes "Y" or "N", and the
            // four counts (events, files, notes, tasks) turn 0 into null, so a task with no notes
            // gets NbrNotes null, not 0. The folder-activity flag and the counts have no
            // counterpart on the table map, which is why they appear only in this pair.
            // TaskTypeCode is again fixed to "ProjectTasks" rather than copied.
            this.CreateMap<Common.Domain.ProjectTask, ViewTask>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))                                         
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId == 0 ? null : (int?) s.OwnerUserId))     
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId == 0 ? null : (int?) s.AssigneeUserId))        
                .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart == DateTime.MinValue ? null : (DateTime?)s.EstStart))     
                .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish == DateTime.MinValue ? null : (DateTime?)s.EstFinish))      
                .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == DateTime.MinValue ? null : (DateTime?)s.ActStart))     
                .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == DateTime.MinValue ? null : (DateTime?)s.ActFinish))  
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s == null || s.ActHrs == 0 ? null : (decimal?)s.ActHrs))          
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s == null || s.EstHrs == 0 ? null : (decimal?)s.EstHrs))             
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s == null || s.EstHrsRemaining == 0 ? null : (decimal?)s.EstHrsRemaining))    
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s == null || s.PctComplete == 0 ? null : (byte?)s.PctComplete))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId == 0 ? null : (int?)s.FolderId))                  
                .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive ? "Y" : "N"))
                .ForMember(x => x.IsOnActivityRpt, o => o.MapFrom(s => s.IsOnActivityRpt ? "Y" : "N"))                        
                .ForMember(x => x.IsRecurring, o => o.MapFrom(s => s.IsRecurring ? "Y" : "N"))
                .ForMember(x => x.IsMeeting, o => o.MapFrom(s => s.IsMeeting ? "Y" : "N"))       
                .ForMember(x => x.TaskTypeCode, o => o.MapFrom(s => "ProjectTasks"))    
                .ForMember(d => d.NbrEvents, o => o.MapFrom(s => s == null || s.NbrEvents == 0 ? null : (int?)s.NbrEvents))    
                .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s == null || s.NbrFiles == 0 ? null : (int?)s.NbrFiles))      
                .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s == null || s.NbrNotes == 0 ? null : (int?)s.NbrNotes))    
                .ForMember(d => d.NbrTasks, o => o.MapFrom(s => s == null || s.NbrTasks == 0 ? null : (int?)s.NbrTasks))    
                ;
                 
            // Reads a view row back into a domain task. Nulls become 0 or DateTime.MinValue, so a
            // null AssigneeUserId gives 0 and a null EstStart gives DateTime.MinValue. The three
            // Y/N flags are lower-cased before comparison, so "Y" and "y" both give true while "N"
            // or any other text gives false. FolderIsActive follows a different rule: it is
            // case-sensitive and treats null as active, so "Y" and null give true while "y" or "N"
            // give false. CustomValues is ignored and stays at the domain object's default. Null
            // counts become 0.
            this.CreateMap<ViewTask, Common.Domain.ProjectTask>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))                 
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId == null ? 0 : (int)s.OwnerUserId))     
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId == null ? 0 : (int)s.AssigneeUserId))   
                .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart == null ? DateTime.MinValue : (DateTime?)s.EstStart))     
                .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish == null ? DateTime.MinValue : (DateTime?)s.EstFinish))
                .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == null ? DateTime.MinValue : (DateTime?)s.ActStart)) 
                .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == null ? DateTime.MinValue : (DateTime?)s.ActFinish))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s == null || s.ActHrs == null ? 0 : (decimal)s.ActHrs))      // decimal null coalesce
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s == null || s.EstHrs == null ? 0 : (decimal)s.EstHrs))       // decimal null coalesce
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s == null || s.EstHrsRemaining == null ? 0 : (decimal)s.EstHrsRemaining))    // decimal null coalesce
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s == null || s.PctComplete == null ? 0 : (int)s.PctComplete))        // int null coalesce
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s == null || s.FolderId == null ? 0 : (int)s.FolderId))     // int null coalesce
                .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive == "Y" || s.FolderIsActive == null ? true : false))
                .ForMember(x => x.IsOnActivityRpt, o => o.MapFrom(s => s.IsOnActivityRpt.ToLower() == "y" ? true : false))    
                .ForMember(x => x.IsRecurring, o => o.MapFrom(s => s.IsRecurring.ToLower() == "y" ? true : false))   
                .ForMember(x => x.IsMeeting, o => o.MapFrom(s => s.IsMeeting.ToLower() == "y" ? true : false))      
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.MapFrom(s => s.NbrEvents == null ? 0 : (int)s.NbrEvents))   // int null coalesce
                .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles == null ? 0 : (int)s.NbrFiles))   // int null coalesce
                .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes == null ? 0 : (int)s.NbrNotes))   // int null coalesce
                .ForMember(d => d.NbrTasks, o => o.MapFrom(s => s.NbrTasks == null ? 0 : (int)s.NbrTasks))   // int null coalesce
                ;

            // Reads a table row into a domain task using the same null-to-sentinel and
            // case-insensitive Y/N rules as the view map. The table lacks the view's joined and
            // computed data, so every domain member with no table column is ignored. That includes
            // names, counts, folder details, escalation data, the entity link and the numbered
            // Custom members. Ignoring them keeps AutoMapper configuration validation from
            // reporting unmapped destination members, and it leaves those members at their
            // defaults after mapping. A new domain member with no table column would need the same
            // treatment here.
            this.CreateMap<TableTask,Common.Domain.ProjectTask>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(  s => s.ProjId ))                          
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId == null ? 0 : (int)s.OwnerUserId))    
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId == null ? 0 : (int)s.AssigneeUserId))   
                .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart == null ? DateTime.MinValue : (DateTime?)s.EstStart))    
                .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish == null ? DateTime.MinValue : (DateTime?)s.EstFinish)) 
                .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == null ? DateTime.MinValue : (DateTime?)s.ActStart)) 
                .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == null ? DateTime.MinValue : (DateTime?)s.ActFinish))    
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s == null || s.ActHrs == null ? 0 : (decimal)s.ActHrs))      // decimal null coalesce
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s == null || s.EstHrs == null ? 0 : (decimal)s.EstHrs))       // decimal null coalesce
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s == null || s.EstHrsRemaining == null ? 0 : (decimal)s.EstHrsRemaining))    // decimal null coalesce
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s == null || s.PctComplete == null ? 0 : (int)s.PctComplete))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s == null || s.FolderId == null ? 0 : (int)s.FolderId))   
                .ForMember(x => x.IsOnActivityRpt, o => o.MapFrom(s => s.IsOnActivityRpt.ToLower() == "y" ? true : false))
                .ForMember(x => x.IsRecurring, o => o.MapFrom(s => s.IsRecurring.ToLower() == "y" ? true : false))   
                .ForMember(x => x.IsMeeting, o => o.MapFrom(s => s.IsMeeting.ToLower() == "y" ? true : false))        
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.EventType, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.NbrTasks, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.ScheduledEventId, o => o.Ignore())
                .ForMember(d => d.EntityCode, o => o.Ignore())
                .ForMember(d => d.FKId, o => o.Ignore())
                .ForMember(d => d.Custom11, o => o.Ignore())
                .ForMember(d => d.Custom12, o => o.Ignore())
                .ForMember(d => d.Custom13, o => o.Ignore())
                .ForMember(d => d.Custom14, o => o.Ignore())
                .ForMember(d => d.Custom15, o => o.Ignore())
                .ForMember(d => d.Custom16, o => o.Ignore())
                .ForMember(d => d.Custom17, o => o.Ignore())
                .ForMember(d => d.Custom18, o => o.Ignore())
                .ForMember(d => d.Custom19, o => o.Ignore())
                .ForMember(d => d.Custom20, o => o.Ignore())
                .ForMember(d => d.Custom21, o => o.Ignore())
                .ForMember(d => d.Custom22, o => o.Ignore())
                .ForMember(d => d.Custom23, o => o.Ignore())
                .ForMember(d => d.Custom24, o => o.Ignore())
                .ForMember(d => d.Custom25, o => o.Ignore())
                .ForMember(d => d.Custom26, o => o.Ignore())
                .ForMember(d => d.Custom27, o => o.Ignore())
                .ForMember(d => d.Custom28, o => o.Ignore())
                .ForMember(d => d.Custom29, o => o.Ignore())
                .ForMember(d => d.Custom30, o => o.Ignore())
                .ForMember(d => d.Custom31, o => o.Ignore())
                .ForMember(d => d.Custom32, o => o.Ignore())
                .ForMember(d => d.Custom33, o => o.Ignore())
                .ForMember(d => d.Custom34, o => o.Ignore())
                .ForMember(d => d.Custom35, o => o.Ignore())
                .ForMember(d => d.Custom36, o => o.Ignore())
                .ForMember(d => d.Custom37, o => o.Ignore())
                .ForMember(d => d.Custom38, o => o.Ignore())
                .ForMember(d => d.Custom39, o => o.Ignore())
                .ForMember(d => d.Custom40, o => o.Ignore())
                .ForMember(d => d.Custom41, o => o.Ignore())
                .ForMember(d => d.Custom42, o => o.Ignore())
                .ForMember(d => d.Custom43, o => o.Ignore())
                .ForMember(d => d.Custom44, o => o.Ignore())
                .ForMember(d => d.Custom45, o => o.Ignore())
                .ForMember(d => d.Custom46, o => o.Ignore())
                .ForMember(d => d.Custom47, o => o.Ignore())
                .ForMember(d => d.Custom48, o => o.Ignore())
                .ForMember(d => d.Custom49, o => o.Ignore())
                .ForMember(d => d.Custom50, o => o.Ignore())
                .ForMember(d => d.Custom51, o => o.Ignore())
                .ForMember(d => d.Custom52, o => o.Ignore())
                .ForMember(d => d.Custom53, o => o.Ignore())
                .ForMember(d => d.Custom54, o => o.Ignore())
                .ForMember(d => d.Custom55, o => o.Ignore())
                .ForMember(d => d.Custom56, o => o.Ignore())
                .ForMember(d => d.Custom57, o => o.Ignore())
                .ForMember(d => d.Custom58, o => o.Ignore())
                .ForMember(d => d.Custom59, o => o.Ignore())
                .ForMember(d => d.Custom60, o => o.Ignore())
                .ForMember(d => d.Custom61, o => o.Ignore())
                .ForMember(d => d.Custom62, o => o.Ignore())
                .ForMember(d => d.Custom63, o => o.Ignore())
                .ForMember(d => d.Custom64, o => o.Ignore())
                .ForMember(d => d.Custom65, o => o.Ignore())
                .ForMember(d => d.Custom66, o => o.Ignore())
                .ForMember(d => d.Custom67, o => o.Ignore())
                .ForMember(d => d.Custom68, o => o.Ignore())
                .ForMember(d => d.Custom69, o => o.Ignore())
                .ForMember(d => d.Custom70, o => o.Ignore())
                .ForMember(d => d.Custom71, o => o.Ignore())
                .ForMember(d => d.Custom72, o => o.Ignore())
                .ForMember(d => d.Custom73, o => o.Ignore())
                .ForMember(d => d.Custom74, o => o.Ignore())
                .ForMember(d => d.Custom75, o => o.Ignore())
                .ForMember(d => d.Custom76, o => o.Ignore())
                .ForMember(d => d.Custom77, o => o.Ignore())
                .ForMember(d => d.Custom78, o => o.Ignore())
                .ForMember(d => d.Custom79, o => o.Ignore())
                .ForMember(d => d.Custom80, o => o.Ignore())
                .ForMember(d => d.Custom81, o => o.Ignore())
                .ForMember(d => d.Custom82, o => o.Ignore())
                .ForMember(d => d.Custom83, o => o.Ignore())
                .ForMember(d => d.Custom84, o => o.Ignore())
                .ForMember(d => d.Custom85, o => o.Ignore())
                .ForMember(d => d.Custom86, o => o.Ignore())
                .ForMember(d => d.Custom87, o => o.Ignore())
                .ForMember(d => d.Custom88, o => o.Ignore())
                .ForMember(d => d.Custom89, o => o.Ignore())
                .ForMember(d => d.Custom90, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                ;
        }
          
     }
}
