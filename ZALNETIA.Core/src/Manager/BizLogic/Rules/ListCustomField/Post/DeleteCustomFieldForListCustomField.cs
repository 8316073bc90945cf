/*
 * After a ListCustomField is deleted, finds the CustomField row that mirrors it and removes it if
 * one exists. The row is located by number, caption as name, project as GroupId and an entity code
 * built from the request context's ListTypeCode, which is the same key
 * UpdateCustomFieldByListCustomField uses on update.
 */
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListCustomField.Post
{
    /// <summary>
    /// Rule to delete a <see cref="CustomField"/> when a <see cref="ListCustomField"/> is deleted.
    /// Only applies to fields above 35.
    /// </summary>
    public class DeleteCustomFieldForListCustomField : IBizPostRule<ZALNETIA.Common.Domain.ListCustomField>
    {
        private readonly ICustomFieldRepository _customFieldRepository;
        private readonly ILorbevelRequestContext _requestContext;


        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteCustomFieldForListCustomField"/> rule.
        /// </summary>
        public DeleteCustomFieldForListCustomField(ICustomFieldRepository customFieldRepository,
            ILorbevelRequestContext requestContext)
        {
            _customFieldRepository = customFieldRepository;
            _requestContext = requestContext;
        }


        public void Process(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity)
        {
            // Acts only on a delete, where the new entity is null and the old one is present.
            if (newEntity != null) return;
            if (oldEntity == null) return;

            var projectId = _requestContext.ProjId;
            var entityCode = $"Lists-{_requestContext.ListTypeCode}";
            // Custom fields are numbered from the list field number minus 35, e.g. FieldNumber 40
            // maps to custom field 5.
            var customFieldNumber = oldEntity.FieldNumber - 35;
            var fieldName = oldEntity.FieldCaption;
            var customField = _customFieldRepository.GetCollection(x => x.Number == customFieldNumber &&
                    x.Name == fieldName &&
                    x.GroupId == projectId &&
                    x.EntityCode == entityCode)
                .FirstOrDefault();

            // Finding no matching row is not an error; the rule then does nothing.
            if (customField != null)
            {
                _customFieldRepository.Remove(customField.Id);
            }
        }
    }
}
