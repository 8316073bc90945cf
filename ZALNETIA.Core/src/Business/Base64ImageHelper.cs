/*
 * Rewrites an HTML field value so that inline base64 data-URI images become stored file
 * attachments referenced by ordinary img tags. Each matched image is decoded, written through the
 * storage helper, recorded as an attachment and audited. Its tag is then replaced by one whose src
 * comes from the link generator. An instance-level cache maps each original tag text to its
 * replacement, so the same image seen again by this instance, in this call or a later one, reuses
 * the first attachment instead of storing a copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Business
{
    public class Base64ImageHelper : IBase64ImageHelper
    {
        /// <summary>
        /// Keyed by the full matched img tag text. Entries are never removed, so the cache grows
        /// for the lifetime of the instance.
        /// </summary>
        private readonly Dictionary<string, string> _imagesCache = new Dictionary<string, string>();
        private readonly IAttachmentRepository _attachmentRepository;
        private readonly IAuditNewRepository _auditRepository;
        private readonly IStorageHelper _storageHelper;
        private readonly ILinkGenerator _linkGenerator;
        private readonly IStorageManager _storageManager;
        private readonly IListManagerEntityManager _listManagerEntityManager;

        public Base64ImageHelper(IAttachmentRepository attachmentRepository, 
            IAuditNewRepository auditRepository, 
            IStorageHelper storageHelper, 
            ILinkGenerator linkGenerator, 
            IStorageManager storageManager, 
            IListManagerEntityManager listManagerEntityManager)
        {
            _attachmentRepository = attachmentRepository;
            _auditRepository = auditRepository;
            _storageHelper = storageHelper;
            _linkGenerator = linkGenerator;
            _storageManager = storageManager;
            _listManagerEntityManager = listManagerEntityManager;
        }

        /// <summary>
        /// Returns fieldValue unchanged when it is null or whitespace, when it holds no data-URI
        /// images, or when a list-manager item arrives without a positive listManagerId.
        /// </summary>
        public string ReplaceBase64Images(int deptId, int projectId, int userId, string fieldValue, string fieldName, string fieldCaption, int entityId, EntityCode entityCode, int listManagerId = 0, string listTypeCode = null)
        {
            if (string.IsNullOrWhiteSpace(fieldValue))
            {
                return fieldValue;
            }

            var filterEntityCode = entityCode.ToString();

            if (entityCode == EntityCode.EntityListManagerItem)
            {
                if (listManagerId <= 0)
                {
                    return fieldValue;
                }

                // List items are filed under the enum name, a hyphen and listTypeCode, so
                // attachment counts and records stay separate per list type.
                filterEntityCode = $"{EntityCode.EntityListManagerItem}-{listTypeCode}";
            }
            ListManagerEntity listDataSeparatedBy = null;
            if (entityCode == EntityCode.EntityListManagerItem)
            {
                listDataSeparatedBy = _listManagerEntityManager.GetCollection(x => x.ListTypeCode == listTypeCode).FirstOrDefault();
            }

            // Card templates and list types whose ListDataSeparatedBy is "CompanyWide" store
            // attachments with a default (zero) ProjectId. For other entities listDataSeparatedBy
            // is null, the ?. yields null, the comparison is true, and the attachment keeps
            // projectId.
            var isProjectSpecific = entityCode != EntityCode.EntityCardTemplate && listDataSeparatedBy?.ListDataSeparatedBy != "CompanyWide";
            var targetStorageId = _storageManager.GetTargetStorageId(deptId);

            // Group 1 captures the MIME type (e.g. image/png) and group 2 the base64 payload. The
            // \\* parts allow backslash-escaped quotes, so tags inside escaped HTML strings also
            // match; matching ignores case.
            var matches = Regex.Matches(fieldValue, @"<img[^>]*?src\s*=\\*\s*[""']?data:(image\/[a-zA-Z]+);base64,([^'"" >]+?)\\*['""][^>]*?>", RegexOptions.IgnoreCase);
            if (matches.Count > 0)
            {
                // Sequence numbers continue after the entity's existing attachments: with 2
                // already stored, the first new image gets Seq 3 and the next gets Seq 4.
                var fileNum = _attachmentRepository.Count(x => x.FKId == entityId && x.EntityCode == filterEntityCode);
                var now = DateTime.Now;

                foreach (Match match in matches)
                {
                    if (!string.IsNullOrWhiteSpace(match.Value) && match.Groups.Count >= 3)
                    {
                        var inputImage = match.Value;
                        var fileExt = MimeTypesHelper.GetExtension(match.Groups[1].Value, true);
                        var base64 = match.Groups[2].Value;

                        if (!string.IsNullOrWhiteSpace(base64))
                        {
                            // A cached tag is swapped for its earlier replacement without storing,
                            // counting or auditing anything.
                            if (_imagesCache.ContainsKey(inputImage))
                            {
                                var inputImageReplacement = _imagesCache[inputImage];
                                fieldValue = fieldValue.Replace(inputImage, inputImageReplacement);
                            }
                            else
                            {
                                // An invalid payload makes FromBase64String throw FormatException,
                                // which is not caught here; images stored earlier in the loop stay
                                // stored.
                                var bytes = Convert.FromBase64String(base64);

                                fileNum++;
                                // Advancing one millisecond per stored image keeps file names
                                // distinct within a call even when the loop runs faster than the
                                // clock ticks.
                                now = now.AddMilliseconds(1);
                                var nowString = now.ToString("yyyy-MM-dd-HH-mm-ss-fff");
                                var fileName = $"image-{nowString}{fileExt}";

                                var file = new FileAttachment
                                {
                                    FKId = entityId,
                                    EntityCode = filterEntityCode,
                                    AttachmentTypeCode = "File",
                                    FileFormatCode = "Image",
                                    FileName = fileName,
                                    Title = fileName,
                                    Comments = $"Image from '{fieldCaption}' field",
                                    DeptId = deptId,
                                    Seq = fileNum,
                                    UpdateUserId = userId,
                                    StorageId = targetStorageId,
                                    ProjectId = isProjectSpecific ? projectId : default
                                };

                                using (var ms = new MemoryStream(bytes))
                                {
                                    // The bytes go to storage before the attachment row is added,
                                    // and the stream is disposed as soon as the helper returns.
                                    _storageHelper.AddFileToStorage(file, ms);
                                }

                                var newFile = _attachmentRepository.Add(file);

                                _auditRepository.Add(new Audit
                                {
                                    FKId = entityId,
                                    EntityCode = filterEntityCode,
                                    ProjectId = projectId,
                                    Title = $"Added file from {fieldCaption} field",
                                    OldValue = "N/A",
                                    NewValue = fileName,
                                    UpdateUserId = userId
                                });

                                string link;
                                if (entityCode == EntityCode.EntityListManagerItem)
                                {
                                    link = _linkGenerator.GetAttachmentLinkForLists(newFile.Id, newFile.FileName, true, listManagerId, entityId, projectId);
                                }
                                else
                                {
                                    // Non-list links are built with the plain enum name rather
                                    // than filterEntityCode.
                                    link = _linkGenerator.GetAttachmentLink(newFile.Id, newFile.FileName, true, entityId, entityCode.ToString(), projectId);
                                }

                                var newImage = $"<img src=\"{link}\" />";
                                if (!_imagesCache.ContainsKey(inputImage))
                                {
                                    _imagesCache.Add(inputImage, newImage);
                                }

                                // Replace swaps every occurrence of this exact tag, so later
                                // matches with the same text hit the cache and find nothing left
                                // to replace.
                                fieldValue = fieldValue.Replace(inputImage, newImage);
                            }
                        }
                    }
                }
            }

            return fieldValue;
        }
    }
}
