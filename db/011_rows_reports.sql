-- Report templates of the report engine's other report kinds, in the form of the ad-hoc templates of
-- 011_rows_people.sql (whose CrView columns they use): a CrView row without a user or department, with the RptSource of
-- its ReportEngine.Reports class, and the parameters a saved report copies. EntityCode: the items whose View right the
-- report needs and whose fields it offers; FormName: the form whose data provider the report engine picks.
-- - Release Report (AdHocReleaseReport): one release of a project with its linked items; EntityCode 'Releases' (the
--   fields of the project's Releases grid and the links a release may have), FormName 'Releases' (its own provider).
-- - Defects Time in Status Report (TimeInStatusReport): the defects of one project with the business days each spent
--   in the chosen statuses ("__TimeIn<code>" of the project's BugStatus list, "__TimeIn" the total); EntityCode 'Bugs'
--   is also EntityType 0 of the durations the engine reads.
-- - Test Coverage by Test Set / Configuration / Requirement (TestCoverageReport): the run details of each form, about
--   the items that its data provider takes from its rows.
-- - Test Runs Report (the run-manager report, an AdHocReport): EntityCode 'TestCase' (checked against TestRun rights,
--   the fields of the project's "TestCases" grid), FormName 'TestRunsAdHoc' (the test-run provider and its grid).
-- Runs again on an existing database.
INSERT INTO dbo.crview (rptname, rptsource, appcode, ispublic)
SELECT t.rptname, 'ReportEngine.Reports.' || t.rptclass, NULL, false
FROM (VALUES ('Release Report', 'AdHocReleaseReport'), ('Defects Time in Status Report', 'TimeInStatusReport'),
             ('Test Coverage by Test Set', 'TestCoverageReport'), ('Test Coverage by Configuration', 'TestCoverageReport'),
             ('Test Coverage by Requirement', 'TestCoverageReport'), ('Test Runs Report', 'AdHocReport')) AS t(rptname, rptclass)
WHERE NOT EXISTS (SELECT 1 FROM dbo.crview c WHERE c.rptname = t.rptname AND c.userid IS NULL AND c.deptid IS NULL);

INSERT INTO dbo.crviewitems (crviewid, paramname, paramvalue)
SELECT c.crviewid, p.paramname, CASE p.paramname WHEN 'EntityCode' THEN t.entitycode ELSE t.formname END
FROM (VALUES ('Release Report', 'Releases', 'Releases'),
             ('Defects Time in Status Report', 'Bugs', 'BugsAdHoc'),
             ('Test Coverage by Test Set', 'TestSets', 'RunDetailsByTestSet'),
             ('Test Coverage by Configuration', 'TestConfigurations', 'RunDetailsByConfiguration'),
             ('Test Coverage by Requirement', 'FunctionalSpecs', 'RunDetailsByRequirement'),
             ('Test Runs Report', 'TestCase', 'TestRunsAdHoc')) AS t(rptname, entitycode, formname)
JOIN dbo.crview c ON c.rptname = t.rptname AND c.userid IS NULL AND c.deptid IS NULL
CROSS JOIN (VALUES ('EntityCode'), ('FormName')) AS p(paramname)
WHERE NOT EXISTS (SELECT 1 FROM dbo.crviewitems i WHERE i.crviewid = c.crviewid AND i.paramname = p.paramname);
