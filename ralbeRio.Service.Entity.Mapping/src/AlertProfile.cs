/*
 * Configures AutoMapper translations between the email alert request and response types and the
 * domain Alert. The two request maps turn a patch or post body into an Alert and block the
 * ownership, delivery-flag and timestamp members from being written, so those come from elsewhere.
 * The response map builds the single-alert view, deriving a SendEmail state string and an Editable
 * flag from the stored alert. The profile only declares these maps; they take effect once
 * AutoMapper loads it into a configuration.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.EmailAlert;
using System;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// AutoMapper picks up the rules in this profile only through the constructor, so every map
    /// must be declared there.
    /// </summary>
    public class AlertProfile : Profile
    {
        public AlertProfile()
        {
            // Partial update: each text field is copied only when the request supplies it. When
            // the request is mapped onto an existing Alert, an omitted field keeps its stored
            // value instead of being overwritten with null.
            CreateMap<EmailAlertPatchRequest, Alert>()
                .ForMember(d => d.Title, o =>
                {
                    // A false condition skips the assignment entirely. An empty string is not
                    // null, so it still overwrites the stored title.
                    o.Condition(s => s.Title != null);
                })
                .ForMember(d => d.Description, o =>
                {
                    o.Condition(s => s.Description != null);
                })
                .ForMember(d => d.EventRule, o =>
                {
                    o.Condition(s => s.EventRule != null);
                })
                .ForMember(d => d.ColName, o =>
                {
                    o.Condition(s => s.ColName != null);
                })
                .ForMember(d => d.OnUpdateValue, o =>
                {
                    o.Condition(s => s.OnUpdateValue != null);
                })                
                .ForMember(d => d.AlertMessage, o =>
                {
                    o.Condition(s => s.AlertMessage != null);
                })
                .ForMember(d => d.ProjectId, o =>
                {
                    // The ignored members here are never taken from a patch body, so a patch
                    // cannot change the project, owner, delivery flags, timestamps or entity code.
                    // Marking them ignored also stops configuration validation from reporting them
                    // as unmapped.
                    o.Ignore();
                })
                .ForMember(d => d.GroupType, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.GroupId, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.AppCode, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.UserId, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.EntityCode, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.ListTypeCode, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.DeptId, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.UserName, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.UpdateUserId, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.IsInbox, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.IsEmail, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.IsFax, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.DateCreated, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.DateUpdated, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.EntityName, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.IsEmailForAllProjects, o =>
                {
                    o.Ignore();
                });


            // Creation map: the six text fields are copied unconditionally, so nulls in the
            // request become nulls on the new Alert. EntityCode is accepted here, unlike in the
            // patch map, so it is fixed when the alert is created.
            CreateMap<EmailAlertPostRequest, Alert>()
                .ForMember(d => d.Title, o =>
                {
                    o.MapFrom(s => s.Title);
                })
                .ForMember(d => d.Description, o =>
                {
                    o.MapFrom(s => s.Description);
                })
                .ForMember(d => d.EventRule, o =>
                {
                    o.MapFrom(s => s.EventRule);
                })
                .ForMember(d => d.ColName, o =>
                {
                    o.MapFrom(s => s.ColName);
                })
                .ForMember(d => d.OnUpdateValue, o =>
                {
                    o.MapFrom(s => s.OnUpdateValue);
                })
                .ForMember(d => d.AlertMessage, o =>
                {
                    o.MapFrom(s => s.AlertMessage);
                })
                .ForMember(d => d.EntityCode, o =>
                {
                    o.MapFrom(s => s.EntityCode);
                })
                .ForMember(d => d.Id, o =>
                {
                    // Id is ignored so a client-supplied body cannot set the key of a new alert.
                    o.Ignore();
                })
                .ForMember(d => d.ProjectId, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.GroupType, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.GroupId, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.AppCode, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.UserId, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.ListTypeCode, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.DeptId, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.UserName, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.UpdateUserId, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.IsInbox, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.IsEmail, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.IsFax, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.DateCreated, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.DateUpdated, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.EntityName, o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.IsEmailForAllProjects, o =>
                {
                    o.Ignore();
                });


            // Members not configured here are left to AutoMapper's name-matching conventions.
            CreateMap<Alert, EmailAlertResponseSingle>()
                .ForMember(d => d.SendEmail, o =>
                {
                    // Combines two flags into one of four states. For example,
                    // IsEmailForAllProjects false and IsEmail true give "partialOn", and both true
                    // give "on".
                    o.MapFrom(s => s.IsEmailForAllProjects 
                                        ? (s.IsEmail ? "on" : "off")
                                        : (s.IsEmail ? "partialOn" : "partialOff")
                               );
                })
                .ForMember(d => d.Editable, o =>
                {
                    // Evaluated on the source Alert before any null substitution. For example,
                    // EventRule "OnUpdateField" with EntityCode "ListsArchive" lowercases to
                    // "listsarchive", which starts with "lists", so Editable is false. With
                    // EntityCode "Contract", Editable is true.
                    o.MapFrom(s => IsEditableAlert(s));
                })
                .ForMember(d => d.EventRule, o =>
                {
                    // When the stored EventRule is null, the response reports "OnUpdateField"
                    // instead of null.
                    o.NullSubstitute("OnUpdateField");
                })
                .ForMember(d => d.EntityCode, o =>
                {
                    // A null EntityCode is shown as "Contract", the same default IsEditableAlert
                    // assumes, so the displayed entity and the Editable flag stay consistent.
                    o.NullSubstitute("Contract");
                });

        }

        /// <summary>
        /// Define Email alert which can be editable
        /// EventRule = 'OnUpdateField' & EntityCode !like 'lists'
        /// </summary>
        bool IsEditableAlert(Alert alert)
        {
            // A null EntityCode is read as "Contract", matching the response substitute. A null
            // EventRule simply yields false.
            return (alert.EventRule == "OnUpdateField" && !(alert.EntityCode ?? "Contract").ToLower().StartsWith("lists"));
        }
    }

}
