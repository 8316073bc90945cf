-- The run-manager report's grids (the Test Runs Report template is in 011_rows_reports.sql).
-- Default grids (project 0, user 0) of the run report, the same fields under both form names: "TestCases", whose project
-- copy (MetadataManager.GetProjectFields) holds the fields a saved run report may choose, and "TestRunsAdHoc", whose
-- project copy the report engine reads for the columns (View_TestRunsAdHoc's column names). Field types as in the item
-- grids (9 TextBox, 12 TextBoxNumeric, 33 DateTime).
INSERT INTO dbo.grids (userid, formname, gridname, quickeditsection, colnbr, colnbrquickedit, colname, colcaption, colwidth,
                       coldatatype, iscollocked, iscolvisible, iscolvisiblequickedit, isrequired, dropdownsql, rowheight,
                       defaultvalue, formula, projid, allowgrouping)
SELECT 0, f.formname, 'grd', '', g.colnbr, g.colnbr, g.colname, g.colcaption, g.colwidth, g.coldatatype, 'Y', 'Y', 'N', 'N',
       '', 300, '', '', 0, 'N'
FROM (VALUES
  (1, 'TestRunId', 'Run Id', 10, 12),
  (2, 'TestSetName', 'Test Set', 255, 9),
  (3, 'StatusCode', 'Status', 100, 9),
  (4, 'TestRunItemTestName', 'Test', 255, 9),
  (5, 'TestRunItemStatusCode', 'Test Status', 100, 9),
  (6, 'RunByUserName', 'Run By', 15, 9),
  (7, 'DateStarted', 'Date Started', 15, 33),
  (8, 'DateFinished', 'Date Finished', 15, 33),
  (9, 'NbrPassed', 'Passed', 10, 12),
  (10, 'NbrFailed', 'Failed', 10, 12),
  (11, 'ReleaseName', 'Release', 255, 9),
  (12, 'ConfigurationName', 'Configuration', 255, 9),
  (13, 'RunTimeFormated', 'Run Time', 15, 9)
) AS g(colnbr, colname, colcaption, colwidth, coldatatype)
CROSS JOIN (VALUES ('TestCases'), ('TestRunsAdHoc')) AS f(formname)
WHERE NOT EXISTS (SELECT 1 FROM dbo.grids x
                  WHERE x.formname = f.formname AND x.colname = g.colname AND x.projid = 0 AND x.userid = 0);
