/*
 * When a list is first saved, this builds its grid column metadata in three batches and adds each
 * batch to the metadata repository in its own call: 35 visible Field columns, 90 Custom columns
 * hidden in the grid but shown in quick edit, and nine locked system columns. One counter is
 * passed by ref from Process through the three builders in turn, and it gives every row its ColNbr
 * and a matching ColNbrQuickEdit, so reordering the calls moves whole groups. Every row targets
 * the grid "grd", uses the list's ListTypeCode as both EntityCode and ListTypeCode, and has
 * ProjectId and UserId of zero.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{
    using Common = ZALNETIA.Common;

    /// <summary>
    /// Post rule that creates the grid column metadata for a new list; it does nothing on edit or
    /// delete.
    /// </summary>
    public class CreateListManagerGrids : IBizPostRule<Common.Domain.ListManagerEntity>
    {
        /// <summary>
        /// Receives the three batches, each as one whole list in a single Add call.
        /// </summary>
        private readonly IMetadataRepository _metadataRepository;

        public CreateListManagerGrids(IMetadataRepository metadataRepository)
        {
            _metadataRepository = metadataRepository;
        }

        /// <summary>
        /// Uses the new and old entities together to tell create, edit and delete apart, and only
        /// the create case produces rows.
        /// </summary>
        public void Process(Common.Domain.ListManagerEntity newEntity, Common.Domain.ListManagerEntity oldEntity)
        {
            // An old entity means an edit and a null new entity means a delete, so both return
            // here and columns are created only when the list has no earlier state.
            if (newEntity == null || oldEntity != null)
            {
                return;
            }
            // ColNbr runs across all three groups in order, so call order fixes column positions:
            // Field1-35 take 1-35 and Custom1-90 take 36-125.
            var colNbr = 1;
            // Must run first because it starts numbering at 1, and it leaves colNbr at 36 for the
            // custom builder.
            CreateListGrids(newEntity.ListTypeCode, ref colNbr);
            // Enters with 36 and leaves colNbr at 126.
            CreateListCustomGrids(newEntity.ListTypeCode, ref colNbr);
            // The system columns then take 127-135, since they increment before assigning, which
            // leaves 126 unused.
            CreateListSystemGrids(newEntity.ListTypeCode, ref colNbr);
        }

        /// <summary>
        /// Builds the nine fixed columns; the list's declared order becomes the column order,
        /// because numbers are assigned by walking the list after it is built.
        /// </summary>
        private void CreateListSystemGrids(string listTypeCode, ref int colNbr)
        {
            // ListId, ImportId and OriginalId are hidden everywhere; DateUpdated, DateCreated and
            // UserName are hidden in the grid but shown and required in quick edit; only
            // OpenedByName and DateOpened are visible in the grid. OpenedByName is a LIST field
            // whose drop-down text carries an &ProjId token rather than a value, and
            // NotesDescription, at width 8000, is the only unlocked row.
            var metadataList = new List<Common.Domain.Metadata>
            {
                new Common.Domain.Metadata{EntityCode = listTypeCode, GridName = "grd", Name = "ListId", Caption = "Id", ColWidth = 10, FieldType = FieldTypes.STRING.ToString(), IsColLocked = true, IsColVisible = false, IsColVisibleQuickEdit = false, IsRequired = false, DropDownSQL = string.Empty, RowHeight = 300, QuickEditSection = string.Empty, DefaultValue = string.Empty, Formula = string.Empty, ListTypeCode = listTypeCode, ProjectId = 0, UserId = 0},
                new Common.Domain.Metadata{EntityCode = listTypeCode, GridName = "grd", Name = "ImportId", Caption = "Import Id", ColWidth = 10, FieldType = FieldTypes.STRING.ToString(), IsColLocked = true, IsColVisible = false, IsColVisibleQuickEdit = false, IsRequired = false, DropDownSQL = string.Empty, RowHeight = 300, QuickEditSection = string.Empty, DefaultValue = string.Empty, Formula = string.Empty, ListTypeCode = listTypeCode, ProjectId = 0, UserId = 0},
                new Common.Domain.Metadata{EntityCode = listTypeCode, GridName = "grd", Name = "OriginalId", Caption = "Original Id", ColWidth = 10, FieldType = FieldTypes.STRING.ToString(), IsColLocked = true, IsColVisible = false, IsColVisibleQuickEdit = false, IsRequired = false, DropDownSQL = string.Empty, RowHeight = 300, QuickEditSection = string.Empty, DefaultValue = string.Empty, Formula = string.Empty, ListTypeCode = listTypeCode, ProjectId = 0, UserId = 0},
                new Common.Domain.Metadata{EntityCode = listTypeCode, GridName = "grd", Name = "DateUpdated", Caption = "Date Updated", ColWidth = 15, FieldType = FieldTypes.DATETIME.ToString(), IsColLocked = true, IsColVisible = false, IsColVisibleQuickEdit = true, IsRequired = true, DropDownSQL = string.Empty, RowHeight = 300, QuickEditSection = string.Empty, DefaultValue = string.Empty, Formula = string.Empty, ListTypeCode = listTypeCode, ProjectId = 0, UserId = 0},
                new Common.Domain.Metadata{EntityCode = listTypeCode, GridName = "grd", Name = "DateCreated", Caption = "Date Created", ColWidth = 15, FieldType = FieldTypes.DATETIME.ToString(), IsColLocked = true, IsColVisible = false, IsColVisibleQuickEdit = true, IsRequired = true, DropDownSQL = string.Empty, RowHeight = 300, QuickEditSection = string.Empty, DefaultValue = string.Empty, Formula = string.Empty, ListTypeCode = listTypeCode, ProjectId = 0, UserId = 0},
                new Common.Domain.Metadata{EntityCode = listTypeCode, GridName = "grd", Name = "UserName", Caption = "Updated By", ColWidth = 15, FieldType = FieldTypes.STRING.ToString(), IsColLocked = true, IsColVisible = false, IsColVisibleQuickEdit = true, IsRequired = true, DropDownSQL = string.Empty, RowHeight = 300, QuickEditSection = string.Empty, DefaultValue = string.Empty, Formula = string.Empty, ListTypeCode = listTypeCode, ProjectId = 0, UserId = 0},
                new Common.Domain.Metadata{EntityCode = listTypeCode, GridName = "grd", Name = "NotesDescription", Caption = "Latest Note", ColWidth = 8000, FieldType = FieldTypes.NOTES.ToString(), IsColLocked = false, IsColVisible = false, IsColVisibleQuickEdit = false, IsRequired = false, DropDownSQL = string.Empty, RowHeight = 300, QuickEditSection = string.Empty, DefaultValue = string.Empty, Formula = string.Empty, ListTypeCode = listTypeCode, ProjectId = 0, UserId = 0},
                new Common.Domain.Metadata{EntityCode = listTypeCode, GridName = "grd", Name = "OpenedByName", Caption = "Opened By", ColWidth = 78, FieldType = FieldTypes.LIST.ToString(), IsColLocked = true, IsColVisible = true, IsColVisibleQuickEdit = true, IsRequired = true, DropDownSQL = "SELECT Distinct (LastName + ', ' + FirstName + ' ' + ISNULL(MI,'')) FROM Persons P, PersonPrivs PP WHERE PP.Userid = P.Userid AND PP.ProjId = &ProjId AND PP.EntityCode = 'Projects' AND PP.CanRead = 'Y' AND P.IsActive = 'Y' ORDER By LastName + ', ' + FirstName + ' ' + ISNULL(MI,'')", RowHeight = 300, QuickEditSection = string.Empty, DefaultValue = string.Empty, Formula = string.Empty, ListTypeCode = listTypeCode, ProjectId = 0, UserId = 0},
                new Common.Domain.Metadata{EntityCode = listTypeCode, GridName = "grd", Name = "DateOpened", Caption = "Date Opened", ColWidth = 25, FieldType = FieldTypes.DATETIME.ToString(), IsColLocked = true, IsColVisible = true, IsColVisibleQuickEdit = true, IsRequired = true, DropDownSQL = string.Empty, RowHeight = 300, QuickEditSection = string.Empty, DefaultValue = string.Empty, Formula = string.Empty, ListTypeCode = listTypeCode, ProjectId = 0, UserId = 0}
            };
            foreach (var metadata in metadataList)
            {
                // Increments before use, unlike the other two builders, which assign and then
                // increment.
                colNbr = colNbr + 1;
                // The cast to short holds because the highest number reached is 135, and grid and
                // quick-edit positions are kept equal.
                metadata.ColNbr = (short)colNbr;
                metadata.ColNbrQuickEdit = (short)colNbr;
            }
            // Added only after every row is numbered, since numbering runs over the already-built
            // list.
            _metadataRepository.Add(metadataList);
        }

        /// <summary>
        /// Builds Field1 to Field35: all unlocked, visible in both grid and quick edit, width 100,
        /// and none required.
        /// </summary>
        private void CreateListGrids(string listTypeCode, ref int colNbr)
        {
            var metadataList = new List<Common.Domain.Metadata>();

            // The loop counter only names the rows; each row's position comes from colNbr, which
            // is independent of the counter.
            for (var counter = 1; counter <= 35; counter++)
            {
                metadataList.Add(new Common.Domain.Metadata
                        {
                            EntityCode = listTypeCode, 
                            GridName = "grd", 
                            ColNbr = (short)colNbr, 
                            ColNbrQuickEdit = (short)colNbr, 
                            Name = $"Field{counter}", 
                            Caption = $"Field{counter}", 
                            ColWidth = 100, 
                            FieldType = FieldTypes.STRING.ToString(), 
                            IsColLocked = false, 
                            IsColVisible = true, 
                            IsColVisibleQuickEdit = true, 
                            IsRequired = false, 
                            DropDownSQL = string.Empty, 
                            RowHeight = 300, 
                            QuickEditSection = string.Empty, 
                            DefaultValue = string.Empty,
                            Formula = string.Empty,
                            ListTypeCode = listTypeCode,
                            ProjectId = 0,
                            UserId = 0
                        });
                // Assigns first and then increments, so colNbr leaves pointing at the next free
                // position: entering at 1, the 35th row gets 35 and 36 goes back through the ref.
                colNbr = colNbr + 1;
            }
            _metadataRepository.Add(metadataList);
        }

        /// <summary>
        /// Builds Custom1 to Custom90: unlocked, not required, and hidden in the grid but visible
        /// in quick edit.
        /// </summary>
        private void CreateListCustomGrids(string listTypeCode, ref int colNbr)
        {
            var metadataList = new List<Common.Domain.Metadata>();
            for (var counter = 1; counter <= 90; counter++)
            {
                // Custom1 to Custom10 get width 255 and Custom11 onward get width 100, because
                // counter 10 fails counter > 10 and takes 255 while counter 11 takes 100.
                metadataList.Add(new Common.Domain.Metadata
                {
                    EntityCode = listTypeCode, 
                    GridName = "grd", 
                    ColNbr = (short)colNbr, 
                    ColNbrQuickEdit = (short)colNbr, 
                    Name = $"Custom{counter}", 
                    Caption = $"Custom{counter}", 
                    ColWidth = counter > 10 ? 100 : 255, 
                    FieldType = FieldTypes.STRING.ToString(), 
                    IsColLocked = false, 
                    IsColVisible = false, 
                    IsColVisibleQuickEdit = true, 
                    IsRequired = false, 
                    DropDownSQL = string.Empty, 
                    RowHeight = 300, 
                    QuickEditSection = string.Empty, 
                    DefaultValue = string.Empty,
                    Formula = string.Empty,
                    ListTypeCode = listTypeCode,
                    ProjectId = 0,
                    UserId = 0
                });
                // Uses the same assign-then-increment as the Field builder: entering at 36,
                // Custom90 gets 125 and colNbr leaves as 126.
                colNbr = colNbr + 1;
            }
            _metadataRepository.Add(metadataList);
        }
    }
}
