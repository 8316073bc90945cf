-- The release report template (a CrView row without a user or department, RptSource of the report engine's
-- AdHocReleaseReport): one release of a project with its linked items. Its parameters are those a saved report copies:
-- EntityCode 'Releases' (the View right it needs, the fields of the project's Releases grid and the linked items a
-- release may have) and FormName 'Releases' (the release's data provider of the report engine). Runs again on an
-- existing database; loads after 011_rows_people.sql, which adds the CrView columns it names.
INSERT INTO dbo.crview (rptname, rptsource, appcode, ispublic)
SELECT 'Release Report', 'ReportEngine.Reports.AdHocReleaseReport', NULL, false
WHERE NOT EXISTS (SELECT 1 FROM dbo.crview c WHERE c.rptname = 'Release Report' AND c.userid IS NULL AND c.deptid IS NULL);

INSERT INTO dbo.crviewitems (crviewid, paramname, paramvalue)
SELECT c.crviewid, p.paramname, p.paramvalue
FROM dbo.crview c
CROSS JOIN (VALUES ('EntityCode', 'Releases'), ('FormName', 'Releases')) AS p(paramname, paramvalue)
WHERE c.rptname = 'Release Report' AND c.userid IS NULL AND c.deptid IS NULL
  AND NOT EXISTS (SELECT 1 FROM dbo.crviewitems i WHERE i.crviewid = c.crviewid AND i.paramname = p.paramname);
