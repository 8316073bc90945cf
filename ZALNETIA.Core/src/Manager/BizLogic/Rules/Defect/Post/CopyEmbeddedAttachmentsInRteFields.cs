/*
 * Post-save rule for defects that finds inline image tags in the three rich-text fields pointing
 * at attachments in another allowed project. Each such file is copied into storage as a new
 * attachment of the defect, and the tag is rewritten to point at the copy. ProcessField scans and
 * copies per field, and Process saves the defect once if any field changed. Replacements are kept
 * in a per-instance dictionary keyed by the matched tag, so a tag repeated across fields or later
 * calls on the same instance is copied once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Post
{
    public class CopyEmbeddedAttachmentsInRteFields : IBizPostRule<ZALNETIA.Common.Domain.Defect>
    {
        private readonly IAttachmentRepository _attachmentRepository;
        private readonly IStorageHelper _storageHelper;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ILinkGenerator _linkGenerator;
        private readonly IDefectRepository _defectRepository;
        /// <summary>
        /// Maps an exact matched img tag to its replacement tag. It lives as long as the rule
        /// instance, not just one call.
        /// </summary>
        private readonly Dictionary<string, string> _cache;

        public CopyEmbeddedAttachmentsInRteFields(IAttachmentRepository attachmentRepository, IStorageHelper storageHelper, ILorbevelRequestContext requestContext, ILinkGenerator linkGenerator, IDefectRepository defectRepository)
        {
            _attachmentRepository = attachmentRepository;
            _storageHelper = storageHelper;
            _requestContext = requestContext;
            _linkGenerator = linkGenerator;
            _defectRepository = defectRepository;
            _cache = new Dictionary<string, string>();
        }

        public void Process(ZALNETIA.Common.Domain.Defect newEntity, ZALNETIA.Common.Domain.Defect oldEntity)
        {
            if (newEntity == null)
                return;

            var stepsToRepro = ProcessField(newEntity.Id, newEntity.StepsToRepro);
            var actualResults = ProcessField(newEntity.Id, newEntity.ActualResults);
            var expectedResults = ProcessField(newEntity.Id, newEntity.ExpectedResults);

            // The defect is written back only when at least one field differs, compared ignoring
            // case, so no update happens when nothing was rewritten.
            if (!string.Equals(newEntity.StepsToRepro, stepsToRepro, StringComparison.CurrentCultureIgnoreCase)
                || !string.Equals(newEntity.ActualResults, actualResults, StringComparison.CurrentCultureIgnoreCase)
                || !string.Equals(newEntity.ExpectedResults, expectedResults, StringComparison.CurrentCultureIgnoreCase))
            {
                newEntity.StepsToRepro = stepsToRepro;
                newEntity.ActualResults = actualResults;
                newEntity.ExpectedResults = expectedResults;

                _defectRepository.Update(newEntity);
            }
        }

        private string ProcessField(int fkId, string fieldValue)
        {
            if (string.IsNullOrWhiteSpace(fieldValue))
            {
                return fieldValue;
            }

            // The groups capture, in order, the project id, entity name, entity id, file id and an
            // image- file name from a relative api/ui/projects link with inline=true. The optional
            // backslashes allow escaped quotes around the src value.
            var images = Regex.Matches(fieldValue, @"<img[^>]*?src\s*=\\*\s*[""']?\/[\w\/]+\/api\/ui\/projects\/(\d+)\/(\w+)\/(\d+)\/files\/(\d+)\/(image-[\d-\.\w]+)\?inline=true\\*['""][^>]*?>", RegexOptions.IgnoreCase);
            if (images.Count > 0)
            {
                // Seq numbering starts from the current count of the defect's attachments. For
                // example, with 3 existing attachments, two copied images get Seq 4 and 5.
                var maxSeq = _attachmentRepository.Count(x => x.FKId == fkId && x.EntityCode == EntityCode.Defect.ToString());

                foreach (Match match in images)
                {
                    if (string.IsNullOrWhiteSpace(match.Value) || match.Groups.Count < 6)
                        continue;

                    var link = match.Value;

                    if (!int.TryParse(match.Groups[1].Value, out var linkProjectId))
                        continue;

                    var linkEntityName = match.Groups[2].Value;

                    if (!int.TryParse(match.Groups[3].Value, out var linkEntityId) || !int.TryParse(match.Groups[4].Value, out var linkFileId))
                        continue;

                    var linkFileName = match.Groups[5].Value;

                    var isLinkFromOtherProject = linkProjectId != _requestContext.ProjId;
                    var isLinkProjectAllowed = _requestContext.AllowedProjects?.Any(x => x.ProjectId == linkProjectId) == true;

                    // Only links into a different project that the user may access are copied.
                    // Links whose entity id equals this defect's id are also skipped, whatever the
                    // entity name.
                    if (!isLinkFromOtherProject || !isLinkProjectAllowed || linkEntityId == fkId)
                        continue;

                    if (_cache.ContainsKey(link))
                    {
                        var sameLinkReplacement = _cache[link];
                        // A cached tag reuses the earlier copy. Replace swaps every occurrence, so
                        // for a repeat within the same field the tag is already gone and this does
                        // nothing.
                        fieldValue = fieldValue.Replace(link, sameLinkReplacement);
                        continue;
                    }

                    // Looks up the source attachment by all four captured values. An unknown file
                    // leaves the tag unchanged.
                    var newFile = _attachmentRepository.GetCollection(x => x.EntityCode == linkEntityName && x.FKId == linkEntityId && x.Id == linkFileId && x.ProjectId == linkProjectId).FirstOrDefault();

                    if (newFile == null)
                        continue;

                    // The counter is incremented only after a source file is found, so skipped
                    // links use no sequence number.
                    maxSeq++;

                    var newDefectFile = new ZALNETIA.Common.Domain.FileAttachment
                    {
                        FKId = fkId,
                        EntityCode = EntityCode.Defect.ToString(),
                        AttachmentTypeCode = "File",
                        FileFormatCode = "Image",
                        FileName = newFile.FileName,
                        Title = newFile.Title,
                        Comments = newFile.Comments,
                        ProjectId = _requestContext.ProjId,
                        DeptId = _requestContext.DeptId,
                        StorageId = newFile.StorageId,
                        Seq = maxSeq,
                        UpdateUserId = _requestContext.UserId
                    };

                    // The source file's contents are streamed into storage for the new record
                    // before that record is saved, and the stream is disposed afterwards.
                    using (var stream = _storageHelper.GetFileFromStorage(newFile))
                    {
                        _storageHelper.AddFileToStorage(newDefectFile, stream);
                    }

                    newDefectFile = _attachmentRepository.Add(newDefectFile);

                    var newLink = _linkGenerator.GetAttachmentLink(newDefectFile.Id, newDefectFile.FileName, true, fkId, EntityCode.Defect.ToString(), _requestContext.ProjId);
                    // The replacement is a bare img tag, so other attributes of the original tag
                    // are not carried over.
                    var newReplacement = $"<img src=\"{newLink}\" />";

                    if (!_cache.ContainsKey(link))
                    {
                        _cache.Add(link, newReplacement);
                    }

                    fieldValue = fieldValue.Replace(link, newReplacement);
                }
            }

            return fieldValue;
        }
    }
}
