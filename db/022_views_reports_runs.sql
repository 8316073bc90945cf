-- ViewTestRunsAdHoc: the run-manager report's rows (the report engine's "TestRunsAdHoc" provider), one per test of each
-- run: the run (View_TestRuns), its test set (View_TestSets), the run's test (View_TestRunItems) and that test
-- (View_Tests), under the model's column names. It reads the views of 021_views_testing.sql, so it loads after them.
-- TestRunResultId is the run item's id: the report engine matches it against the results' TestRunItemId.
CREATE OR REPLACE VIEW dbo.view_testrunsadhoc AS
  SELECT r.testrunid, r.testsetid, r.testsetname, r.testconfigid, r.configurationname, r.releaseid, r.projid,
         COALESCE(r.runbyuserid, 0) AS runbyuserid, r.runbyusername, r.issequential, r.statuscode, r.executiontype,
         r.datestarted, r.datefinished, r.nbrtests, r.nbrpassed, r.nbrfailed, r.nbrblocked, r.nbrskipped,
         r.nbrnotapplicable, r.nbrawaitingrun, r.runtime, r.runtimeformated, r.releasename, r.runbyhostid, r.testhost,
         r.agents, r.scheduleid, p.projname,
         s.originalid AS testsetoriginalid, s.importid AS testsetimportid, s.isactive AS testsetisactive,
         s.statuscode AS testsetstatuscode, s.prioritycode AS testsetprioritycode,
         s.executiontype AS testsetexecutiontype, s.description AS testsetdescription,
         s.datecreated AS testsetdatecreated, s.dateupdated AS testsetdateupdated, s.foldername AS testsetfoldername,
         s.folderisactive AS testsetfolderisactive, s.assignedtoname AS testsetassignedtoname,
         s.username AS testsetusername, s.ownername AS testsetownername,
         COALESCE(s.nbrtimesrun, 0) AS testsetnbrtimesrun, s.avgruntimeformated AS testsetavgruntimeformated,
         i.testrunitemid, i.testid AS testrunitemtestid, i.testname AS testrunitemtestname,
         i.version AS testrunitemversion, i.seq AS testrunitemseq, i.statuscode AS testrunitemstatuscode,
         i.datestarted AS testrunitemdatestarted, i.datefinished AS testrunitemdatefinished,
         i.runtime AS testrunitemruntime, i.runtimeformated AS testrunitemruntimeformated,
         i.isstoppedonfail AS testrunitemisstoppedonfail, i.lastrunbyname AS testrunitemlastrunbyname,
         i.avgruntimeformated AS testrunitemavgruntimeformated, i.foldername AS testrunitemfoldername,
         i.testdescription AS testrunitemtestdescription, i.lastrundate AS testrunitemlastrundate,
         i.iterationcnt AS testrunitemiterationcnt, COALESCE(i.istokenized, 'N') AS testrunitemistokenized,
         r.datestarted AS testrunitemstarted, COALESCE(i.runbyuserid, 0) AS testrunitemrunbyuserid,
         i.runbyusername AS testrunitemrunbyusername,
         t.assigneeuserid AS testassigneeuserid, t.assignedtoname AS testassignedtoname,
         t.updateuserid AS testuserid, t.username AS testusername, t.owneruserid AS testownerid,
         t.ownername AS testownername, t.isactive AS testisactive, t.statuscode AS teststatuscode,
         t.executiontype AS testexecutiontype, t.testtype AS testtesttype, t.priority AS testpriority,
         t.description AS testdescription, t.datecreated AS testdatecreated, t.dateupdated AS testdateupdated,
         t.originalid AS testoriginalid, t.importid AS testimportid, COALESCE(t.nbrtimesrun, 0) AS testnbrtimesrun,
         t.nbrsteps AS testnbrsteps, t.notesdescription AS testnotesdescription,
         NULL::timestamp AS statuschangedon, i.statusupdatedbyusername AS statuschangedby,
         i.testrunitemid AS testrunresultid, NULL::integer AS testrunresultiscritical,
         NULL::integer AS testrunresultstatuscode, NULL::integer AS testrunresultstep,
         NULL::integer AS testrunresultexpectedresult, NULL::integer AS testrunresultactualresult,
         NULL::integer AS testrunresultisstoppedonfail, i.testid, NULL::integer AS testversionhistoryid
  FROM dbo.view_testruns r
  LEFT JOIN dbo.projects p ON p.projid = r.projid
  LEFT JOIN dbo.view_testsets s ON s.testsetid = r.testsetid
  LEFT JOIN dbo.view_testrunitems i ON i.testrunid = r.testrunid
  LEFT JOIN dbo.view_tests t ON t.testid = i.testid;
