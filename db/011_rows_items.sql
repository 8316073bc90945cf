-- Fixed rows of defects, requirements, releases and tasks.

-- Default grids (project 0, user 0) of requirements: the fields a project's requirement grid starts with.
-- MetadataManager.GetProjectFields copies them into a project the first time its fields are asked for
-- (CreateProjectGrids), and CheckFieldsForRequirement reads them on every save (required fields, the widths that
-- limit Keywords, Grouping, SubGrouping and Comments). Title and Status are locked system fields; the others are
-- optional. Field types are FieldTypes values (9 TextBox, 1 ComboBox, 10 TextBoxMultiLine, 260 Editor,
-- 14 ComboBoxUsersProjMembers, 17 TextBoxDate, 23 NumericWithDecimals, 24 PercentageNoDecimals, 33 DateTime).
INSERT INTO dbo.grids (userid, formname, gridname, quickeditsection, colnbr, colnbrquickedit, colname, colcaption, colwidth,
                       coldatatype, iscollocked, iscolvisible, iscolvisiblequickedit, isrequired, dropdownsql, rowheight,
                       defaultvalue, formula, projid, allowgrouping)
SELECT 0, g.formname, 'grd', '', g.colnbr, g.colnbr, g.colname, g.colcaption, g.colwidth, g.coldatatype, g.locked, g.visible,
       g.visible, g.required, '', 300, '', '', 0, g.grouping
FROM (VALUES
  ('FunctionalSpecs', 1, 'Title', 'Title', 1000, 9, 'Y', 'Y', 'Y', 'N'),
  ('FunctionalSpecs', 2, 'StatusCode', 'Status', 100, 1, 'Y', 'Y', 'Y', 'Y'),
  ('FunctionalSpecs', 3, 'Keywords', 'Keywords', 200, 9, 'N', 'Y', 'N', 'N'),
  ('FunctionalSpecs', 4, 'Grouping', 'Group', 50, 1, 'N', 'Y', 'N', 'Y'),
  ('FunctionalSpecs', 5, 'SubGrouping', 'Sub Group', 50, 1, 'N', 'Y', 'N', 'Y'),
  ('FunctionalSpecs', 6, 'Description', 'Description', 8000, 260, 'N', 'N', 'N', 'N'),
  ('FunctionalSpecs', 7, 'BusinessRule', 'Business Rule', 8000, 260, 'N', 'N', 'N', 'N'),
  ('FunctionalSpecs', 8, 'Comments', 'Comments', 8000, 10, 'N', 'N', 'N', 'N'),
  ('FunctionalSpecs', 9, 'AssignedToName', 'Assigned To', 15, 14, 'N', 'Y', 'N', 'Y'),
  ('FunctionalSpecs', 10, 'OwnerName', 'Owner', 15, 14, 'N', 'Y', 'N', 'Y'),
  ('FunctionalSpecs', 11, 'EstStart', 'Est. Start', 10, 17, 'N', 'N', 'N', 'N'),
  ('FunctionalSpecs', 12, 'EstFinish', 'Est. Finish', 10, 17, 'N', 'N', 'N', 'N'),
  ('FunctionalSpecs', 13, 'EstHrs', 'Est. Hrs', 10, 23, 'N', 'N', 'N', 'N'),
  ('FunctionalSpecs', 14, 'ActStart', 'Act. Start', 10, 17, 'N', 'N', 'N', 'N'),
  ('FunctionalSpecs', 15, 'ActFinish', 'Act. Finish', 10, 17, 'N', 'N', 'N', 'N'),
  ('FunctionalSpecs', 16, 'ActHrs', 'Act. Hrs', 10, 23, 'N', 'N', 'N', 'N'),
  ('FunctionalSpecs', 17, 'EstHrsRemaining', 'Est. Hrs Remaining', 10, 23, 'N', 'N', 'N', 'N'),
  ('FunctionalSpecs', 18, 'PctComplete', '% Complete', 10, 24, 'N', 'N', 'N', 'N'),
  ('FunctionalSpecs', 19, 'FolderName', 'Folder', 15, 9, 'Y', 'Y', 'N', 'Y'),
  ('FunctionalSpecs', 20, 'DateOpened', 'Date Opened', 15, 33, 'Y', 'N', 'N', 'N'),
  ('FunctionalSpecs', 21, 'DateUpdated', 'Date Updated', 15, 33, 'Y', 'N', 'N', 'N'),
  ('FunctionalSpecs', 22, 'UserName', 'Updated By', 15, 9, 'Y', 'N', 'N', 'Y'),
  ('FunctionalSpecs', 23, 'NotesDescription', 'Latest Note', 8000, 10, 'N', 'N', 'N', 'N')
) AS g(formname, colnbr, colname, colcaption, colwidth, coldatatype, locked, visible, required, grouping)
WHERE NOT EXISTS (SELECT 1 FROM dbo.grids x
                  WHERE x.formname = g.formname AND x.colname = g.colname AND x.projid = 0 AND x.userid = 0);
