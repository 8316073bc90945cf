-- Views of the test coverage report (ReportEngine.Reports.TestCoverageReport): the run details that its data provider
-- reads by form (RunDetailsByTestSet, RunDetailsByConfiguration, RunDetailsByRequirement), one row per test run item
-- (a test run in a test set, a configuration and a release): Id is the item's id, StatusCode its status, DateRun when
-- it was run, SeqNum its place in the run, TestRunStatus the run's status. Runs again on an existing database.

-- Report_TestRunsByReleaseAndTestSets: the run items with the names of their project, release (and its folder), test
-- set, configuration, test, the person who ran them and who last set their status.
CREATE OR REPLACE VIEW dbo.report_testrunsbyreleaseandtestsets AS
  SELECT i.testrunitemid AS id, p.projname, r.projid, r.releaseid, f.foldername AS releasefoldername,
         rl.title AS releasename, rl.isactive AS isreleaseactive, r.testconfigid AS configurationid, c.configurationname,
         r.testsetid, s.title AS testsetname, i.testid, t.title AS testname, i.seq AS seqnum,
         r.statuscode AS testrunstatus, i.statuscode, COALESCE(i.datefinished, i.datestarted, r.datestarted) AS daterun,
         r.testrunid, dbo.fn_personname(COALESCE(i.runbyuserid, r.runbyuserid)) AS runbyusername,
         dbo.fn_runtimeformated(i.runtime) AS runtimeformated, i.statusupdatedby,
         dbo.fn_personname(i.statusupdatedby) AS statusupdatedbyusername, s.isactive AS istestsetactive,
         t.isactive AS istestactive, COALESCE(i.runbyhostid, r.runbyhostid, 0) AS runbyhostid, h.hostname AS testhost,
         CASE WHEN f.foldername IS NULL THEN rl.title ELSE f.foldername || ' / ' || rl.title END AS releasenamewithfolder
  FROM dbo.testrunitems i
  JOIN dbo.testruns r ON r.testrunid = i.testrunid
  JOIN dbo.testsets s ON s.testsetid = r.testsetid
  JOIN dbo.projects p ON p.projid = r.projid
  LEFT JOIN dbo.releases rl ON rl.id = r.releaseid
  LEFT JOIN dbo.folders f ON f.folderid = rl.folderid
  LEFT JOIN dbo.testconfigurations c ON c.configid = r.testconfigid
  LEFT JOIN dbo.tests t ON t.testid = i.testid
  LEFT JOIN dbo.testhosts h ON h.id = COALESCE(i.runbyhostid, r.runbyhostid);

-- ReportX_TestRunsByReleaseAndTestSets (RunDetailsByTestSet): the same rows.
CREATE OR REPLACE VIEW dbo.reportx_testrunsbyreleaseandtestsets AS
  SELECT * FROM dbo.report_testrunsbyreleaseandtestsets;

-- ReportX_TestRunsByReleaseAndConfiguration (RunDetailsByConfiguration): the items of runs made in a configuration.
CREATE OR REPLACE VIEW dbo.reportx_testrunsbyreleaseandconfiguration AS
  SELECT v.id, v.projname, v.projid, v.releaseid, v.releasename, v.isreleaseactive, v.configurationid,
         v.configurationname, v.testsetid, v.testsetname, v.testid, v.testname, v.statuscode, v.daterun, v.runbyusername,
         v.runtimeformated, v.seqnum, v.testrunid, v.runbyhostid, v.testhost, v.releasenamewithfolder
  FROM dbo.report_testrunsbyreleaseandtestsets v
  WHERE v.configurationid IS NOT NULL;

-- ReportX_TestRunsByReleaseAndRequirements (RunDetailsByRequirement): each requirement with the run items of the tests
-- linked to it (a requirement or a linked test never run gives a row without a run).
CREATE OR REPLACE VIEW dbo.reportx_testrunsbyreleaseandrequirements AS
  SELECT v.id, fs.projid, pr.projname, COALESCE(v.releaseid, 0) AS releaseid, v.releasefoldername AS foldername,
         v.releasename, v.isreleaseactive, fs.functspecid AS requirementid, fs.title AS requirementtitle, v.testsetid,
         v.testsetname, v.configurationid, v.configurationname, l.linkedfkid AS testid, t.title AS testname, v.statuscode,
         v.daterun, v.runbyusername, v.runtimeformated, v.seqnum, v.testrunid, v.istestsetactive, t.isactive AS istestactive,
         v.runbyhostid, v.testhost, v.releasenamewithfolder, fs.isactive AS isrequirementactive
  FROM dbo.functionalspecs fs
  JOIN dbo.projects pr ON pr.projid = fs.projid
  JOIN dbo.view_linkeditems l ON l.entitycode = 'FunctionalSpecs' AND l.fkid = fs.functspecid AND l.linkedentitycode = 'Tests'
  JOIN dbo.tests t ON t.testid = l.linkedfkid
  LEFT JOIN dbo.report_testrunsbyreleaseandtestsets v ON v.testid = l.linkedfkid;
