/*
 * Resolves a folder's ParentId from its ParentName, which is a slash-separated path, and then runs
 * the folder uniqueness check. The lookup happens only for a new folder or when ParentName
 * changed. The last path segment is matched against FolderName, and the rest of the path against
 * the candidate's own ParentName, within the same project and entity code. A blank name clears
 * ParentId to 0. A missing parent, or a parent that would create a cycle, throws.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Manager.Validation.Rules.Folder;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre
{
    using Common = ZALNETIA.Common;

    public class SetFolderParentId : IBizPreRule<Common.Domain.Folder>
    {
        private readonly IFolderRepository _folderRepository;

        private readonly CheckFolderIsUnique _validator;

        /// <summary>
        /// The uniqueness validator is built here and shares the same repository as the parent
        /// lookup.
        /// </summary>
        public SetFolderParentId(IFolderRepository folderRepository, ILorbevelRequestContext context)
        {
            this._folderRepository = folderRepository;
            this._validator = new CheckFolderIsUnique(context, folderRepository);
        }

        public Common.Domain.Folder Process(Common.Domain.Folder newEntity, Common.Domain.Folder oldEntity)
        {
            // If newEntity is null then return null; There is nothing else to do.
            if (newEntity == null)
            {
                return null;
            }

            // Set the parent folder id;
            if (oldEntity == null || newEntity.ParentName != oldEntity.ParentName)
            {
                if (string.IsNullOrWhiteSpace(newEntity.ParentName))
                {
                    newEntity.ParentId = 0;
                }
                else
                {
                    // Project and entity code are copied into locals so the expression captures
                    // plain values rather than the entity's members.
                    var projId = newEntity.ProjectId;
                    var entityCode = newEntity.EntityCode;
                    Expression<Func<Common.Domain.Folder, bool>> predicate = x => x.ProjectId == projId && x.EntityCode == entityCode;
                    var parentName = newEntity.ParentName;

                    if(newEntity.ParentName.Contains('/'))
                    {
                        // The path is split at the last slash. For example, "A/B/C" gives the
                        // child folder "C" and the parent path "A/B", so the match is a folder
                        // named C whose ParentName is "A/B".
                        var lastIndexOfId = parentName.LastIndexOf('/');
                        string childFolder = parentName.Substring(lastIndexOfId+1);
                        string parentFolder = parentName.Substring(0, lastIndexOfId);
                        predicate = predicate.And(x => x.FolderName == childFolder && x.ParentName == parentFolder);
                    }
                    else
                    {
                        // The parent folder is a root folder.
                        predicate = predicate.And(x => x.FolderName == parentName && (x.ParentName == null || x.ParentName == string.Empty));
                    }
                    
                    // If several folders match, the first one returned by the repository is used.
                    var folder = this._folderRepository.GetCollection(predicate).FirstOrDefault();
                    if (folder != null)
                    {
                        // The cycle check runs only for entities with a positive Id.
                        if (newEntity.Id > 0)
                        {
                            // A folder cannot be its parent or it's sub-folder parent folders.
                            var subFolders = this._folderRepository.GetAllChildFolders(newEntity.Id);
                            // For example, for folder 5 with descendant 9, choosing 5 or 9 as the
                            // parent throws.
                            if (newEntity.Id == folder.Id || subFolders.Any(x => x.Id == folder.Id))
                            {
                                throw new Exception("A folder cannot be a parent of itself, nor can its subfolders be its parent folders. Please choose a different parent folder.");
                            }
                        }

                        newEntity.ParentId = folder.Id;
                    }
                    else
                    {
                        throw new Exception($"The {parentName} folder was not found in the {EntityCodeUtilities.GetUserFriendlyEntityNamePlural(entityCode)} entity of the {projId} project.");
                    }
                }
            }

            // This runs for every non-null entity, even when ParentName is unchanged, and it runs
            // after ParentId has been resolved.
            this._validator.Check(newEntity, oldEntity);
            return newEntity;
        }
    }
}
