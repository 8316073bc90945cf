-- Fixed rows of custom fields, item lists, grid and search fields.

-- Default grid of the list manager (FormName "ListManager", project 0, user 0): the listing and editor of the
-- department's item lists give a project its copy (MetadataManager.CreateProjectGrids). Field types as in the item
-- grids (9 TextBox, 1 ComboBox, 10 TextBoxMultiLine, 33 DateTime).
INSERT INTO dbo.grids (userid, formname, gridname, quickeditsection, colnbr, colnbrquickedit, colname, colcaption, colwidth,
                       coldatatype, iscollocked, iscolvisible, iscolvisiblequickedit, isrequired, dropdownsql, rowheight,
                       defaultvalue, formula, projid, allowgrouping)
SELECT 0, 'ListManager', 'grd', '', g.colnbr, g.colnbr, g.colname, g.colcaption, g.colwidth, g.coldatatype, g.locked, g.visible,
       g.visible, g.required, g.dropdownsql, 300, '', '', 0, 'N'
FROM (VALUES
  (1, 'ListName', 'List Name', 24, 9, 'Y', 'Y', 'Y', ''),
  (2, 'ListCaption', 'Caption', 100, 9, 'N', 'Y', 'N', ''),
  (3, 'ListEditCaption', 'Edit Caption', 100, 9, 'N', 'N', 'N', ''),
  (4, 'Description', 'Description', 8000, 10, 'N', 'Y', 'N', ''),
  (5, 'ListDataSeparatedBy', 'Data Separated By', 50, 1, 'N', 'Y', 'N',
      'SELECT Code, SortOrder FROM Validations WHERE ValidationType = ''ListDataSeparatedBy'' AND ProjId = 0 AND AppCode = ''ALL'''),
  (6, 'ListTypeCode', 'List Type', 24, 9, 'Y', 'N', 'N', ''),
  (7, 'DateCreated', 'Date Created', 15, 33, 'Y', 'N', 'N', ''),
  (8, 'DateUpdated', 'Date Updated', 15, 33, 'Y', 'N', 'N', ''),
  (9, 'UserName', 'Updated By', 15, 9, 'Y', 'N', 'N', '')
) AS g(colnbr, colname, colcaption, colwidth, coldatatype, locked, visible, required, dropdownsql)
WHERE NOT EXISTS (SELECT 1 FROM dbo.grids x
                  WHERE x.formname = 'ListManager' AND x.colname = g.colname AND x.projid = 0 AND x.userid = 0);

-- Default grid of a list's alerts (FormName "ListAlerts", project 0, user 0), copied into a project the first time its
-- list alerts are listed.
INSERT INTO dbo.grids (userid, formname, gridname, quickeditsection, colnbr, colnbrquickedit, colname, colcaption, colwidth,
                       coldatatype, iscollocked, iscolvisible, iscolvisiblequickedit, isrequired, dropdownsql, rowheight,
                       defaultvalue, formula, projid, allowgrouping)
SELECT 0, 'ListAlerts', 'grd', '', g.colnbr, g.colnbr, g.colname, g.colcaption, g.colwidth, g.coldatatype, g.locked, g.visible,
       g.visible, g.required, '', 300, '', '', 0, 'N'
FROM (VALUES
  (1, 'Title', 'Title', 100, 9, 'Y', 'Y', 'Y'),
  (2, 'Description', 'Description', 8000, 10, 'N', 'Y', 'N'),
  (3, 'EventRule', 'Event', 50, 1, 'Y', 'Y', 'Y'),
  (4, 'ColName', 'Field', 50, 1, 'N', 'Y', 'N'),
  (5, 'OnUpdateValue', 'Value', 255, 9, 'N', 'Y', 'N'),
  (6, 'AlertMessage', 'Message', 8000, 10, 'N', 'N', 'N'),
  (7, 'DateCreated', 'Date Created', 15, 33, 'Y', 'N', 'N'),
  (8, 'DateUpdated', 'Date Updated', 15, 33, 'Y', 'N', 'N'),
  (9, 'UserName', 'Updated By', 15, 9, 'Y', 'N', 'N')
) AS g(colnbr, colname, colcaption, colwidth, coldatatype, locked, visible, required)
WHERE NOT EXISTS (SELECT 1 FROM dbo.grids x
                  WHERE x.formname = 'ListAlerts' AND x.colname = g.colname AND x.projid = 0 AND x.userid = 0);

-- The behaviours an item list's editor may have (ValidationManager.GetListBehaviors; the codes of the list manager's
-- default "UseStyleOfExtJS=Y;LinksOnView=Y;Files=Y;..."), and how a list's data is separated
-- (GetListDataSeparatedBy: per project or across the company).
INSERT INTO dbo.validations (appcode, validationtype, code, description, sortorder, isactive, updateuserid, datecreated,
                             dateupdated, isnonstandard, projid)
SELECT 'ALL', v.validationtype, v.code, v.description, v.sortorder, 'Y', 0, now(), now(), 'N', 0
FROM (VALUES
  ('Behavior', 'LinksOnView', 'Links on View', 1),
  ('Behavior', 'Files', 'Files', 2),
  ('Behavior', 'Notes', 'Notes', 3),
  ('Behavior', 'History', 'History', 4),
  ('Behavior', 'Links', 'Links', 5),
  ('Behavior', 'FastEdit', 'Fast Edit', 6),
  ('Behavior', 'ActionPrinter', 'Print', 7),
  ('Behavior', 'ActionEMail', 'E-mail', 8),
  ('ListDataSeparatedBy', 'ProjectSpecific', 'Project Specific', 1),
  ('ListDataSeparatedBy', 'CompanyWide', 'Company Wide', 2)
) AS v(validationtype, code, description, sortorder)
WHERE NOT EXISTS (SELECT 1 FROM dbo.validations x
                  WHERE x.appcode = 'ALL' AND x.validationtype = v.validationtype AND x.projid = 0 AND x.code = v.code);

-- The quick forms of the modules (FormName the entity code, TableName the view their listing reads): grouping reads
-- values only from a table that a quick form names (GroupByFieldManager.IsGroupingTable), and a new item list may not
-- take a module's name (SetListManagerListTypeCode).
INSERT INTO dbo.quickforms (formname, formcaption, formcaptionquickedit, canadd, canupdate, candelete, class, entitycode,
                            tablename, pkname, haschildform, dateformat, comboboxtype, updateuserid, datecreated, dateupdated,
                            partnerid, datasource)
SELECT f.formname, f.caption, 'Edit ' || f.caption, 'Y', 'Y', 'Y', 'lormeTro.' || f.formname, f.formname, f.tablename, f.pkname,
       'Y', 'MM/DD/YYYY', 'Filters-' || f.formname, 0, now(), now(), 0, 'LOCAL'
FROM (VALUES
  ('Bugs', 'Defects', 'View_Bugs', 'BugId'),
  ('FunctionalSpecs', 'Requirements', 'View_FunctionalSpecs', 'FunctSpecId'),
  ('Releases', 'Releases', 'View_Releases', 'Id'),
  ('Tests', 'Tests', 'View_Tests', 'TestId'),
  ('TestSets', 'Test Sets', 'View_TestSets', 'TestSetId'),
  ('TestConfigurations', 'Test Configurations', 'View_TestConfigurations', 'ConfigId'),
  ('TestRuns', 'Test Runs', 'View_TestRuns', 'TestRunId'),
  ('TestHosts', 'Test Hosts', 'View_TestHosts', 'Id'),
  ('TestSchedules', 'Test Schedules', 'View_TestSchedules', 'Id'),
  ('ProjectTasks', 'Tasks', 'View_Tasks', 'ProjectTaskId')
) AS f(formname, caption, tablename, pkname)
WHERE NOT EXISTS (SELECT 1 FROM dbo.quickforms q WHERE q.formname = f.formname AND q.class = 'lormeTro.' || f.formname);

-- The catalogue of the choice lists (ValidationType "Lookups", project 0): the code of each list whose values the
-- projects keep under that ValidationType, and its description. The SOAP API's LookUps_Load lists an entity's choice
-- lists from it (a custom field's list is added to it per project when the field is made).
INSERT INTO dbo.validations (appcode, validationtype, code, description, sortorder, isactive, updateuserid, datecreated,
                             dateupdated, isnonstandard, projid)
SELECT a.appcode, 'Lookups', l.code, l.description, 0, 'Y', 0, now(), now(), 'N', 0
FROM (VALUES
  ('BugStatus', 'Defect Status'), ('BugSeverity', 'Defect Severity'), ('BugPriority', 'Defect Priority'),
  ('BugType', 'Defect Type'), ('BugIssue', 'Defect Issue Type'), ('BugHowFound', 'Defect How Found'),
  ('BugOrigin', 'Defect Origin'), ('BugResolution', 'Defect Resolution Code'), ('BugModule', 'Defect Module'),
  ('SoftwareVersion', 'Software Version'), ('FunctionalArea', 'Functional Area'),
  ('FunctionalSpecStatus', 'Requirement Status'), ('ReleaseStatus', 'Release Status'),
  ('TaskStatus', 'Task Status'), ('TaskPriority', 'Task Priority'),
  ('TestStatus', 'Test Status'), ('TestPriority', 'Test Priority'), ('TestTestType', 'Test Type'),
  ('TestExecutionType', 'Test Execution Type'), ('TestSetStatus', 'Test Set Status'), ('TestSetPriority', 'Test Set Priority'),
  ('TestSetExecutionType', 'Test Set Execution Type'), ('ContactStatus', 'Contact Status'), ('ContactType', 'Contact Type')
) AS l(code, description)
CROSS JOIN (VALUES ('agSP')) AS a(appcode)
WHERE NOT EXISTS (SELECT 1 FROM dbo.validations v
                  WHERE v.appcode = a.appcode AND v.validationtype = 'Lookups' AND v.projid = 0 AND v.code = l.code);

-- The tabs of the hosted product's start page (InitialPageService): its top tabs (psAppTabs, the security entity that
-- shows each), the sub-items of a tab (psAppTabSubItems, by ParentName) and the left and main pages of each tab or
-- sub-item without sub-items (psAppTabContents, "<name>_left" / "<name>_main"). Setup gets its built-in items.
INSERT INTO dbo.appsettings (appcode, parentname, settingname, friendlyname, value, isdisplayed, settingtypecode,
                             securityentity, sortorder, dateupdated, updateuserid)
SELECT 'agSP', s.parentname, s.settingname, s.friendlyname, s.value, 'Y', s.settingtypecode, s.securityentity, s.sortorder,
       now(), 0
FROM (VALUES
  ('psAppTabs', '', 'Requirements', '', '', 'FunctionalSpecs', 1),
  ('psAppTabs', '', 'Test Library', 'Tests', '', 'Tests|TestSets', 2),
  ('psAppTabs', '', 'Defects', '', '', 'Bugs', 3),
  ('psAppTabs', '', 'Setup', '', '', NULL, 4),
  ('psAppTabSubItems', 'Test Library', 'Tests', '', 'Tests', 'Tests', 1),
  ('psAppTabSubItems', 'Test Library', 'TestSets', '', 'Test Sets', 'TestSets', 2),
  ('psAppTabContents', '', 'Requirements_left', '', 'hidden', NULL, 1),
  ('psAppTabContents', '', 'Requirements_main', '', 'listing.asp?EntityCode=FunctionalSpecs', NULL, 2),
  ('psAppTabContents', '', 'Tests_left', '', 'hidden', NULL, 3),
  ('psAppTabContents', '', 'Tests_main', '', 'listing.asp?EntityCode=Tests', NULL, 4),
  ('psAppTabContents', '', 'TestSets_left', '', 'hidden', NULL, 5),
  ('psAppTabContents', '', 'TestSets_main', '', 'listing.asp?EntityCode=TestSets', NULL, 6),
  ('psAppTabContents', '', 'Defects_left', '', 'hidden', NULL, 7),
  ('psAppTabContents', '', 'Defects_main', '', 'listing.asp?EntityCode=Bugs', NULL, 8)
) AS s(settingtypecode, parentname, settingname, friendlyname, value, securityentity, sortorder)
WHERE NOT EXISTS (SELECT 1 FROM dbo.appsettings x WHERE x.appcode = 'agSP' AND x.settingtypecode = s.settingtypecode
                  AND x.settingname = s.settingname AND x.parentname = s.parentname);
