-- Report templates of the test coverage report (CrView rows without a user or department, RptSource
-- ReportEngine.Reports.TestCoverageReport), one per run-details form. EntityCode: the items the report is about (whose
-- View right it needs, whose coverage fields it offers and whose filter narrows it), as the form's data provider takes
-- it from its rows; FormName: the form whose data provider the report engine picks. Runs again on an existing database.
INSERT INTO dbo.crview (rptname, rptsource, appcode, ispublic)
SELECT t.rptname, 'ReportEngine.Reports.TestCoverageReport', NULL, false
FROM (VALUES ('Test Coverage by Test Set'), ('Test Coverage by Configuration'), ('Test Coverage by Requirement')) AS t(rptname)
WHERE NOT EXISTS (SELECT 1 FROM dbo.crview c WHERE c.rptname = t.rptname AND c.userid IS NULL AND c.deptid IS NULL);

INSERT INTO dbo.crviewitems (crviewid, paramname, paramvalue)
SELECT c.crviewid, p.paramname, CASE p.paramname WHEN 'EntityCode' THEN t.entitycode ELSE t.formname END
FROM (VALUES ('Test Coverage by Test Set', 'TestSets', 'RunDetailsByTestSet'),
             ('Test Coverage by Configuration', 'TestConfigurations', 'RunDetailsByConfiguration'),
             ('Test Coverage by Requirement', 'FunctionalSpecs', 'RunDetailsByRequirement')) AS t(rptname, entitycode, formname)
JOIN dbo.crview c ON c.rptname = t.rptname AND c.userid IS NULL AND c.deptid IS NULL
CROSS JOIN (VALUES ('EntityCode'), ('FormName')) AS p(paramname)
WHERE NOT EXISTS (SELECT 1 FROM dbo.crviewitems i WHERE i.crviewid = c.crviewid AND i.paramname = p.paramname);
