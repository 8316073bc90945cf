/*
 * Before a list manager entity is saved, on both create and update, keeps a QuickForm in step with
 * it, reading ListTypeCode as already set on the entity. The form is looked up by list type code
 * and form name both equal to that code. When none exists, one is created with fixed list
 * defaults; otherwise its captions, behaviors and audit fields are refreshed. The behaviors string
 * starts from a default set in which the validation table's behaviors follow the user's selection.
 * The entity is returned unchanged, and a null entity yields null.
 */
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;
using System;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Pre
{
    using Common = ZALNETIA.Common;

    public class SetListManagerQuickForm : IBizPreRule<Common.Domain.ListManagerEntity>
    {
        private readonly IQuickFormRepository _quickFormRepository;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IValidationManager _validationManager;
        /// <summary>
        /// Every behavior in this string is on, so GetListManagerBehaviors can only switch some of
        /// them off.
        /// </summary>
        private const string DefaultBehaviors = "UseStyleOfExtJS=Y;LinksOnView=Y;Files=Y;Notes=Y;History=Y;Links=Y;FastEdit=Y;ActionPrinter=Y;ActionEMail=Y";

        public SetListManagerQuickForm(IQuickFormRepository quickFormRepository, ILorbevelRequestContext requestContext, IValidationManager validationManager)
        {
            _quickFormRepository = quickFormRepository;
            _requestContext = requestContext;
            _validationManager = validationManager;
        }

        public Common.Domain.ListManagerEntity Process(Common.Domain.ListManagerEntity newEntity, Common.Domain.ListManagerEntity oldEntity)
        {
            // Unlike the list type code rule, this runs for updates too, so the form follows later
            // caption and behavior edits.
            if (newEntity == null)
            {
                return null;
            }
            var listTypeCode = newEntity.ListTypeCode;
            var quickForm = _quickFormRepository.GetCollection(q => q.ListTypeCode == listTypeCode && q.FormName == listTypeCode).FirstOrDefault();
            // The caption falls back from ListCaption to ListName to the code; with only ListName
            // Tasks set, the quick-edit caption becomes Edit Tasks.
            var formCaption = newEntity.ListCaption ?? newEntity.ListName ?? listTypeCode;
            var formCaptionQuickEdit = newEntity.ListEditCaption ?? $"Edit {formCaption}";
            var behaviors = GetListManagerBehaviors(newEntity);

            if (quickForm == null)
            {
                quickForm = new QuickForm
                    {
                        FormName = listTypeCode, 
                        FormCaption = formCaption, 
                        FormCaptionQuickEdit = formCaptionQuickEdit, 
                        CanAdd = true,
                        CanUpdate = true, 
                        CanDelete = true, 
                        Class = "lormeTro.Lists", 
                        EntityCode = $"Lists-{listTypeCode}", 
                        TableName = "View_Lists", 
                        PKName = "ListId", 
                        HasChildForm = true, 
                        DateFormat = "MM/DD/YYYY", 
                        ComboBoxType = $"Filters-{listTypeCode}", 
                        HelpURL = null, 
                        UpdateUserId = _requestContext.UserId, 
                        DateCreated = DateTime.Now, 
                        DateUpdated = DateTime.Now,
                        Behaviors = behaviors,
                        ListTypeCode = listTypeCode,
                        PartnerId = 0,
                        DefaultWhereClause = "GroupId=&DeptId",
                        DefaultOrderBy = "ListId",
                        DataSource = "LOCAL"
                    };
                _quickFormRepository.Add(quickForm);
            }
            else
            {
                // On an existing form only captions, behaviors and audit fields change; the name,
                // class, table and query settings set at creation are kept.
                quickForm.FormCaption = formCaption;
                quickForm.FormCaptionQuickEdit = formCaptionQuickEdit;
                quickForm.Behaviors = behaviors;
                quickForm.UpdateUserId = _requestContext.UserId;
                quickForm.DateUpdated = DateTime.Now;
                _quickFormRepository.Update(quickForm);
            }

            return newEntity;
        }

        private string GetListManagerBehaviors(Common.Domain.ListManagerEntity newEntity)
        {
            var defaultBehaviors = EntityBehaviorHelper.ParseBehaviors(DefaultBehaviors);       //"UseStyleOfExtJS=Y;LinksOnView=Y;Files=Y;Notes=Y;History=Y;Links=Y;FastEdit=Y;ActionPrinter=Y;ActionEMail=Y";
            var validations = _validationManager.GetListBehaviors().ToList(); // Get list of behaviors from validation table
            // An empty selection keeps every default on instead of switching them all off.
            if ((newEntity.ListBehaviorsCombobox == null) || (newEntity.ListBehaviorsCombobox.Any() == false))
                return DefaultBehaviors;

            foreach (var defaultBehavior in defaultBehaviors.Keys.ToList())
            {
                // Only behaviors listed in the validation table, matched by code ignoring case,
                // follow the user's selection; the rest stay at their default.
                if (validations.Any(x => string.Equals(x.Code, defaultBehavior.ToString(), StringComparison.CurrentCultureIgnoreCase)))
                {
                    // Example: if the table lists Files and Notes and only Notes is selected,
                    // Files becomes N, Notes stays Y and all others stay Y.
                    var result = newEntity.ListBehaviorsCombobox.Any(x => string.Equals(x.Value, defaultBehavior.ToString(), StringComparison.CurrentCultureIgnoreCase));
                    defaultBehaviors[defaultBehavior] = result;
                }
            }
            // Rebuilds the Key=Y/N pairs joined by semicolons, the same format as
            // DefaultBehaviors.
            return string.Join(";", defaultBehaviors.Select(x => $"{x.Key}={(x.Value ? "Y" : "N")}"));
        }
    }
}
