-- Fixed rows of the test area.

-- Default grids (project 0, user 0) of tests, test sets, test hosts, configurations and schedules: the fields a project's grid of each starts
-- with. MetadataManager.GetProjectFields copies them into a project the first time its fields are asked for
-- (CreateProjectGrids); the field checks read them on every save (CheckFieldsForTestHost asks for the host fields
-- before it checks a host). Title and Status are locked system fields; the others are optional. The test's id ("Id") is
-- locked too: the escalation mail's link names it. Field types are FieldTypes values (9 TextBox, 1 ComboBox,
-- 0 CheckBox, 10 TextBoxMultiLine, 12 TextBoxNumeric, 260 Editor, 14 ComboBoxUsersProjMembers, 33 DateTime), as in the
-- grids of the other items.
INSERT INTO dbo.grids (userid, formname, gridname, quickeditsection, colnbr, colnbrquickedit, colname, colcaption, colwidth,
                       coldatatype, iscollocked, iscolvisible, iscolvisiblequickedit, isrequired, dropdownsql, rowheight,
                       defaultvalue, formula, projid, allowgrouping)
SELECT 0, g.formname, 'grd', '', g.colnbr, g.colnbr, g.colname, g.colcaption, g.colwidth, g.coldatatype, g.locked, g.visible,
       g.visible, g.required, g.dropdownsql, 300, '', '', 0, g.grouping
FROM (VALUES
  ('Tests', 1, 'Title', 'Title', 1000, 9, 'Y', 'Y', 'Y', 'N', ''),
  ('Tests', 2, 'StatusCode', 'Status', 100, 1, 'Y', 'Y', 'Y', 'Y', 'SELECT Code, SortOrder FROM Validations WHERE ValidationType = ''TestStatus'' AND ProjId = &ProjId AND AppCode = &AppCode'),
  ('Tests', 3, 'Priority', 'Priority', 100, 1, 'N', 'Y', 'N', 'Y', 'SELECT Code, SortOrder FROM Validations WHERE ValidationType = ''TestPriority'' AND ProjId = &ProjId AND AppCode = &AppCode'),
  ('Tests', 4, 'TestType', 'Type', 100, 1, 'N', 'Y', 'N', 'Y', 'SELECT Code, SortOrder FROM Validations WHERE ValidationType = ''TestTestType'' AND ProjId = &ProjId AND AppCode = &AppCode'),
  ('Tests', 5, 'ExecutionType', 'Execution Type', 100, 1, 'N', 'Y', 'N', 'Y', 'SELECT Code, SortOrder FROM Validations WHERE ValidationType = ''TestExecutionType'' AND ProjId = &ProjId AND AppCode = &AppCode'),
  ('Tests', 6, 'Description', 'Description', 8000, 260, 'N', 'N', 'N', 'N', ''),
  ('Tests', 7, 'AssignedToName', 'Assigned To', 15, 14, 'N', 'Y', 'N', 'Y', ''),
  ('Tests', 8, 'OwnerName', 'Owner', 15, 14, 'N', 'Y', 'N', 'Y', ''),
  ('Tests', 9, 'FolderName', 'Folder', 15, 9, 'Y', 'Y', 'N', 'Y', ''),
  ('Tests', 10, 'DateUpdated', 'Date Updated', 15, 33, 'Y', 'N', 'N', 'N', ''),
  ('Tests', 11, 'UserName', 'Updated By', 15, 9, 'Y', 'N', 'N', 'Y', ''),
  ('Tests', 12, 'TestId', 'Id', 10, 12, 'Y', 'N', 'N', 'N', ''),
  ('TestSets', 1, 'Title', 'Title', 1000, 9, 'Y', 'Y', 'Y', 'N', ''),
  ('TestSets', 2, 'StatusCode', 'Status', 100, 1, 'Y', 'Y', 'Y', 'Y', 'SELECT Code, SortOrder FROM Validations WHERE ValidationType = ''TestSetStatus'' AND ProjId = &ProjId AND AppCode = &AppCode'),
  ('TestSets', 3, 'PriorityCode', 'Priority', 100, 1, 'N', 'Y', 'N', 'Y', 'SELECT Code, SortOrder FROM Validations WHERE ValidationType = ''TestSetPriority'' AND ProjId = &ProjId AND AppCode = &AppCode'),
  ('TestSets', 4, 'ExecutionType', 'Execution Type', 100, 1, 'N', 'Y', 'N', 'Y', 'SELECT Code, SortOrder FROM Validations WHERE ValidationType = ''TestSetExecutionType'' AND ProjId = &ProjId AND AppCode = &AppCode'),
  ('TestSets', 5, 'Description', 'Description', 8000, 260, 'N', 'N', 'N', 'N', ''),
  ('TestSets', 6, 'IsSequential', 'Sequential', 1, 0, 'N', 'Y', 'N', 'N', ''),
  ('TestSets', 7, 'AssignedToName', 'Assigned To', 15, 14, 'N', 'Y', 'N', 'Y', ''),
  ('TestSets', 8, 'OwnerName', 'Owner', 15, 14, 'N', 'Y', 'N', 'Y', ''),
  ('TestSets', 9, 'FolderName', 'Folder', 15, 9, 'Y', 'Y', 'N', 'Y', ''),
  ('TestSets', 10, 'DateUpdated', 'Date Updated', 15, 33, 'Y', 'N', 'N', 'N', ''),
  ('TestSets', 11, 'UserName', 'Updated By', 15, 9, 'Y', 'N', 'N', 'Y', ''),
  ('TestHosts', 1, 'HostName', 'Host Name', 255, 9, 'Y', 'Y', 'Y', 'N', ''),
  ('TestHosts', 2, 'Description', 'Description', 4000, 10, 'N', 'Y', 'N', 'N', ''),
  ('TestHosts', 3, 'HostConfiguration', 'Configuration', 4000, 10, 'N', 'N', 'N', 'N', ''),
  ('TestHosts', 4, 'OS', 'OS', 255, 9, 'N', 'Y', 'N', 'Y', ''),
  ('TestHosts', 5, 'Agents', 'Agents', 4000, 9, 'N', 'Y', 'N', 'N', ''),
  ('TestHosts', 6, 'AgentVersion', 'Agent Version', 50, 9, 'Y', 'Y', 'N', 'N', ''),
  ('TestHosts', 7, 'IsActive', 'Active', 1, 0, 'N', 'Y', 'N', 'N', ''),
  ('TestHosts', 8, 'AssignedToName', 'Assigned To', 15, 14, 'N', 'Y', 'N', 'Y', ''),
  ('TestHosts', 9, 'LastActivityDate', 'Last Activity', 15, 33, 'Y', 'Y', 'N', 'N', ''),
  ('TestHosts', 10, 'LastActivityStatus', 'Activity Status', 100, 9, 'Y', 'Y', 'N', 'Y', ''),
  ('TestHosts', 11, 'DateUpdated', 'Date Updated', 15, 33, 'Y', 'N', 'N', 'N', ''),
  ('TestHosts', 12, 'UserName', 'Updated By', 15, 9, 'Y', 'N', 'N', 'Y', ''),
  ('TestConfigurations', 1, 'Title', 'Title', 1000, 9, 'Y', 'Y', 'Y', 'N', ''),
  ('TestConfigurations', 2, 'Description', 'Description', 8000, 260, 'N', 'Y', 'N', 'N', ''),
  ('TestConfigurations', 3, 'IsActive', 'Active', 1, 0, 'N', 'Y', 'N', 'N', ''),
  ('TestConfigurations', 4, 'OwnerName', 'Owner', 15, 14, 'N', 'Y', 'N', 'Y', ''),
  ('TestConfigurations', 5, 'DateUpdated', 'Date Updated', 15, 33, 'Y', 'N', 'N', 'N', ''),
  ('TestConfigurations', 6, 'UserName', 'Updated By', 15, 9, 'Y', 'N', 'N', 'Y', ''),
  ('TestSchedules', 1, 'Title', 'Title', 1000, 9, 'Y', 'Y', 'Y', 'N', ''),
  ('TestSchedules', 2, 'IsActive', 'Active', 1, 0, 'N', 'Y', 'N', 'N', ''),
  ('TestSchedules', 3, 'DaysRun', 'Days', 50, 9, 'N', 'Y', 'N', 'N', ''),
  ('TestSchedules', 4, 'TimeRun', 'Time', 50, 9, 'N', 'Y', 'N', 'N', ''),
  ('TestSchedules', 5, 'DateBegin', 'Begins', 15, 33, 'N', 'Y', 'N', 'N', ''),
  ('TestSchedules', 6, 'DateEnd', 'Ends', 15, 33, 'N', 'Y', 'N', 'N', ''),
  ('TestSchedules', 7, 'DateUpdated', 'Date Updated', 15, 33, 'Y', 'N', 'N', 'N', ''),
  ('TestSchedules', 8, 'UserName', 'Updated By', 15, 9, 'Y', 'N', 'N', 'Y', '')
) AS g(formname, colnbr, colname, colcaption, colwidth, coldatatype, locked, visible, required, grouping, dropdownsql)
WHERE NOT EXISTS (SELECT 1 FROM dbo.grids x
                  WHERE x.formname = g.formname AND x.colname = g.colname AND x.projid = 0 AND x.userid = 0);

-- The automation agents a test can be automated with (CheckAgent: ValidationType "TestAutomationAgent", project 0, the
-- program's AppCode), under the names TestAgents gives them, for agSP, the AppCode that every program runs under.
INSERT INTO dbo.validations (appcode, validationtype, code, description, sortorder, isactive, updateuserid, datecreated,
                             dateupdated, projid)
SELECT a.appcode, 'TestAutomationAgent', g.code, g.code, g.sortorder, 'Y', 0, dbo.getdate(), dbo.getdate(), 0
FROM (VALUES ('JUnit (Selenium)', 1), ('TestNG (Selenium)', 2), ('NUnit (Selenium)', 3), ('TestComplete/TestExecute', 4),
             ('ReadyAPI / SoapUI OS', 5)) AS g(code, sortorder)
CROSS JOIN (VALUES ('agSP')) AS a(appcode)
WHERE NOT EXISTS (SELECT 1 FROM dbo.validations v
                  WHERE v.appcode = a.appcode AND v.validationtype = 'TestAutomationAgent' AND v.projid = 0 AND v.code = g.code);
