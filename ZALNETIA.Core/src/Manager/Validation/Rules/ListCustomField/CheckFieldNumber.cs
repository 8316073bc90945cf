/*
 * Checks a list custom field's FieldNumber. The number must be between 1 and 125. A new or changed
 * number must also name an existing metadata column for the request's ListTypeCode that is still
 * free. A column counts as free only when its name is a Custom or Field placeholder whose Caption
 * equals its Name.
 */
using System;
using System.Linq;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.ListCustomField {

    public class CheckFieldNumber : ValidationsBase<ZALNETIA.Common.Domain.ListCustomField> {

        private readonly IMetadataRepository _metadataRepository;
        private readonly ILorbevelRequestContext _requestContext;

        public CheckFieldNumber(IMetadataRepository metadataRepository, ILorbevelRequestContext requestContext) {
            _metadataRepository = metadataRepository;
            _requestContext = requestContext;
        }

        public override void Check(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity) {
            if (newEntity == null) {
                return;
            }

            // The range is tested before the unchanged-number shortcut, so an out-of-range number
            // throws even on edit when it did not change. The values 0 and 126 both fail.
            if (newEntity.FieldNumber < 1 || newEntity.FieldNumber > 125) {
                throw new Exception("Invalid field number. The field number should be in the range of 1-125.");
            }

            if (oldEntity != null && newEntity.FieldNumber == oldEntity.FieldNumber) {
                return;
            }

            var entityCode = _requestContext.ListTypeCode;

            // The list type is required here because the column lookup cannot be scoped without
            // it.
            if (string.IsNullOrWhiteSpace(entityCode)) {
                throw new Exception("ListTypeCode is missing in the request context.");
            }

            var fieldNumber = newEntity.FieldNumber;

            // Only rows with ProjectId 0 and UserId 0 are searched. If no row has this number, the
            // number is rejected rather than treated as free.
            var metadata = _metadataRepository.GetCollection(x => x.ListTypeCode == entityCode && x.ProjectId == 0 && x.UserId == 0 && x.ColNbr == fieldNumber).FirstOrDefault();

            if (metadata == null) {
                throw new Exception($"Unable to find a field with number '{fieldNumber}' for List '{entityCode}'");
            }

            // For columns 1 to 35, the current Name is copied into ListColName and Name becomes
            // Field{ColNbr}, e.g. "Field12" for column 12. The test below then compares that name
            // with the Caption.
            if (metadata.ColNbr <= 35) {
                metadata.ListColName = metadata.Name;
                metadata.Name = $"Field{metadata.ColNbr}";
            }

            // Examples: Name and Caption both "Custom40" means free. Name "Custom40" with Caption
            // "Budget" means taken, and so does a Name such as "Status" that starts with neither
            // prefix.
            if ((metadata.Name.StartsWith("Custom") && (metadata.Name != metadata.Caption))
                || (metadata.Name.StartsWith("Field") && metadata.Name != metadata.Caption)
                || (!(metadata.Name.StartsWith("Custom")) && !(metadata.Name.StartsWith("Field")))) {
                throw new Exception($"The field with number '{fieldNumber}' is already defined, please choose another number.");
            }
        }

    }

}
