-- Views of the test area (tests, steps, automations, test sets and items, test runs, items and results, test
-- configurations, schedules and hosts), read by the View* DbModels of ZALNETIA.Core (Repository/Entity/DbModels). Each view is
-- its table under the model's column names; the other columns are worked out as follows: a name next
-- to an id is the name from that table (persons as "LastName, FirstName", as the code's own lists show them), Nbr* is
-- a count of the rows that name the item, Is*/Has* the test its name says, the last-run columns come from the stats
-- tables that sp_UpdateTestStats / sp_UpdateTestSetStats keep (031_procedures_testing.sql).
-- Linked items are TraceabilityLinks rows naming the item on either side (EntityCode1/FKId1 or EntityCode2/FKId2),
-- under the EntityCode names the code writes (Tests, TestSets, Bugs, FunctionalSpecs, Releases ...).

-- Run time in seconds as the screens show it: hh:mm:ss.
CREATE OR REPLACE FUNCTION dbo.fn_runtimeformated(p_seconds integer) RETURNS text
LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN p_seconds IS NULL THEN NULL
              ELSE lpad((p_seconds / 3600)::text, 2, '0') || ':' || lpad((p_seconds % 3600 / 60)::text, 2, '0') || ':'
                   || lpad((p_seconds % 60)::text, 2, '0') END
$$;

-- Number of TraceabilityLinks between one item and items of another entity code, whichever side names it.
CREATE OR REPLACE FUNCTION dbo.fn_nbrlinkeditems(p_entitycode text, p_fkid integer, p_linkedcode text) RETURNS integer
LANGUAGE sql STABLE AS $$
  SELECT count(*)::integer FROM dbo.traceabilitylinks l
   WHERE (l.entitycode1 = p_entitycode AND l.fkid1 = p_fkid AND l.entitycode2 = p_linkedcode)
      OR (l.entitycode2 = p_entitycode AND l.fkid2 = p_fkid AND l.entitycode1 = p_linkedcode)
$$;

-- A person's name as the lists show it ("LastName, FirstName MI").
CREATE OR REPLACE FUNCTION dbo.fn_personname(p_userid integer) RETURNS text
LANGUAGE sql STABLE AS $$
  SELECT rtrim(p.lastname || ', ' || p.firstname || ' ' || COALESCE(p.mi, '')) FROM dbo.persons p WHERE p.userid = p_userid
$$;

-- ViewTest over Tests (+ TestStats kept by sp_UpdateTestStats, CustomFieldValues for Custom11-90)
CREATE OR REPLACE VIEW dbo.view_tests AS
  SELECT t.testid, t.version, t.folderid, t.title, t.isactive, t.statuscode, t.executiontype, t.testtype, t.priority,
         t.description, t.datecreated, t.dateupdated, t.createuserid,
         (SELECT count(*)::integer FROM dbo.teststeps s WHERE s.testid = t.testid) AS nbrsteps,
         COALESCE(ts.nbrtimesrun, 0) AS nbrtimesrun,
         COALESCE(ts.nbrpassstatus, 0) AS nbrpassstatus,
         (SELECT count(*)::integer FROM dbo.notes n WHERE n.entitycode = 'Tests' AND n.fkid = t.testid) AS nbrnotes,
         (SELECT count(*)::integer FROM dbo.attachments a WHERE a.entitycode = 'Tests' AND a.fkid = t.testid
             AND COALESCE(a.isinternaluseonly, 'N') <> 'Y') AS nbrfilesnotsecured,
         (SELECT count(*)::integer FROM dbo.attachments a WHERE a.entitycode = 'Tests' AND a.fkid = t.testid) AS nbrfiles,
         COALESCE(ts.nbrfailstatus, 0) AS nbrfailstatus,
         (SELECT count(*)::integer FROM dbo.scheduledevents e WHERE e.entitycode = 'Tests' AND e.fkid = t.testid) AS nbrevents,
         0 AS nbrescalations,
         NULL::timestamp AS datelastescalated,
         NULL::integer AS lastescalationruleid,
         NULL::text AS lastescalationrule,
         COALESCE(ts.avgruntime, 0) AS avgruntime,
         dbo.fn_runtimeformated(ts.avgruntime) AS avgruntimeformated,
         COALESCE(ts.lastrunbyuserid, 0) AS lastrunbyuserid,
         ts.lastrundate,
         ts.lastrunstatus,
         COALESCE(ts.lastruntestset, 0) AS lastruntestset,
         ts.lastruntestsettitle,
         (SELECT n.description FROM dbo.notes n WHERE n.entitycode = 'Tests' AND n.fkid = t.testid
           ORDER BY n.datecreated DESC, n.notesid DESC LIMIT 1) AS notesdescription,
         t.updateuserid, t.assigneeuserid, t.owneruserid, t.originalid, t.importid, t.scriptsourceid,
         t.istokenized, COALESCE(t.iterationcnt, 0) AS iterationcnt, t.tokenfiletitle, t.testtokens,
         CASE WHEN EXISTS (SELECT 1 FROM dbo.testautomations ta WHERE ta.testid = t.testid AND COALESCE(ta.isactive, 'Y') = 'Y')
              THEN 'Y' ELSE 'N' END AS isautomated,
         f.foldername, f.isactive AS folderisactive,
         dbo.fn_personname(t.assigneeuserid) AS assignedtoname,
         dbo.fn_personname(t.updateuserid) AS username,
         dbo.fn_personname(t.owneruserid) AS ownername,
         ts.lastrunbyname,
         (SELECT count(*)::integer FROM dbo.teststeps s WHERE s.testid = t.testid AND COALESCE(s.step, '') <> '') AS steps,
         (SELECT count(*)::integer FROM dbo.teststeps s WHERE s.testid = t.testid AND COALESCE(s.expectedresult, '') <> '') AS expectedresult,
         COALESCE(ts.lastruntestconfigid, 0) AS lastruntestconfigid,
         ts.lastruntestconfigname,
         COALESCE(ts.lastrunreleaseid, 0) AS lastrunreleaseid,
         ts.lastrunreleasename,
         ts.scriptname,
         h.hostname AS defaulthostname,
         dbo.fn_nbrlinkeditems('Tests', t.testid, 'TestSchedules') AS nbrschedules,
         (SELECT count(*)::integer FROM dbo.testautomations ta WHERE ta.testid = t.testid) AS nbrautomations,
         dbo.fn_nbrlinkeditems('Tests', t.testid, 'ProjectTasks') AS nbrlinkedprojecttasks,
         dbo.fn_nbrlinkeditems('Tests', t.testid, 'TestConfigurations') AS nbrlinkedtestconfigurations,
         dbo.fn_nbrlinkeditems('Tests', t.testid, 'Bugs') AS nbrlinkedbugs,
         dbo.fn_nbrlinkeditems('Tests', t.testid, 'Releases') AS nbrlinkedreleases,
         dbo.fn_nbrlinkeditems('Tests', t.testid, 'FunctionalSpecs') AS nbrlinkedfunctionalspecs,
         dbo.fn_nbrlinkeditems('Tests', t.testid, 'Tests') AS nbrlinkedtests,
         dbo.fn_nbrlinkeditems('Tests', t.testid, 'TestSchedules') AS nbrlinkedtestschedules,
         dbo.fn_nbrlinkeditems('Tests', t.testid, 'Contacts') AS nbrlinkedcontacts,
         t.defaulthostid, t.projid, t.testparams, t.formatversion::text AS formatversion,
         t.custom1, t.custom2, t.custom3, t.custom4, t.custom5, t.custom6, t.custom7, t.custom8, t.custom9, t.custom10,
         cfv.custom11, cfv.custom12, cfv.custom13, cfv.custom14, cfv.custom15, cfv.custom16, cfv.custom17, cfv.custom18, cfv.custom19, cfv.custom20, cfv.custom21, cfv.custom22, cfv.custom23, cfv.custom24, cfv.custom25, cfv.custom26, cfv.custom27, cfv.custom28, cfv.custom29, cfv.custom30, cfv.custom31, cfv.custom32, cfv.custom33, cfv.custom34, cfv.custom35, cfv.custom36, cfv.custom37, cfv.custom38, cfv.custom39, cfv.custom40, cfv.custom41, cfv.custom42, cfv.custom43, cfv.custom44, cfv.custom45, cfv.custom46, cfv.custom47, cfv.custom48, cfv.custom49, cfv.custom50, cfv.custom51, cfv.custom52, cfv.custom53, cfv.custom54, cfv.custom55, cfv.custom56, cfv.custom57, cfv.custom58, cfv.custom59, cfv.custom60, cfv.custom61, cfv.custom62, cfv.custom63, cfv.custom64, cfv.custom65, cfv.custom66, cfv.custom67, cfv.custom68, cfv.custom69, cfv.custom70, cfv.custom71, cfv.custom72, cfv.custom73, cfv.custom74, cfv.custom75, cfv.custom76, cfv.custom77, cfv.custom78, cfv.custom79, cfv.custom80, cfv.custom81, cfv.custom82, cfv.custom83, cfv.custom84, cfv.custom85, cfv.custom86, cfv.custom87, cfv.custom88, cfv.custom89, cfv.custom90
  FROM dbo.tests t
  LEFT JOIN dbo.teststats ts ON ts.fkid = t.testid
  LEFT JOIN dbo.folders f ON f.folderid = t.folderid
  LEFT JOIN dbo.testhosts h ON h.id = t.defaulthostid
  LEFT JOIN dbo.customfieldvalues cfv ON cfv.entitycode = 'Tests' AND cfv.fkid = t.testid;

-- ViewTestStep over TestSteps
CREATE OR REPLACE VIEW dbo.view_teststeps AS
  SELECT s.teststepid, s.testid, s.title, s.seq, s.isstoppedonfail, s.step, s.expectedresult, s.datecreated,
         s.dateupdated, s.createuserid, s.updateuserid, s.scriptsourceid, s.calltotestid, s.calltotesttitle,
         s.stepcriteria, s.formatversion, s.calltotestparams,
         (SELECT a.filename FROM dbo.attachments a WHERE a.attachmentid = s.scriptsourceid) AS scriptname,
         (SELECT count(*)::integer FROM dbo.attachments a WHERE a.entitycode = 'TestSteps' AND a.fkid = s.teststepid) AS nbrfiles,
         dbo.fn_personname(s.createuserid) AS createusername,
         dbo.fn_personname(s.updateuserid) AS username,
         COALESCE(t.projid, s.projectid) AS projid
  FROM dbo.teststeps s
  LEFT JOIN dbo.tests t ON t.testid = s.testid;

-- ViewTestAutomation over TestAutomations
CREATE OR REPLACE VIEW dbo.view_testautomations AS
  SELECT ta.id, ta.agent, ta.isactive, ta.testid, ta.attachmentid, ta.entrypoint, ta.title, ta.timeout, ta.dateupdated,
         ta.datecreated, ta.createuserid, ta.updateuserid, ta.startclass, ta.usemaven, ta.testfixture, ta.runinplace,
         ta.testsuite, ta.testcase, ta.reporttype, ta.customargs,
         ta.datecreated AS dateopened,
         dbo.fn_personname(ta.createuserid) AS openedbyname,
         dbo.fn_personname(ta.updateuserid) AS username,
         a.filename, a.fileformatcode,
         CASE WHEN a.filename = a.filenamezipped THEN a.filename END AS linkname,
         CASE WHEN ta.runinplace > 0 THEN 'Run the test project in-place (if possible)'
              ELSE 'Copy the test project to and run it in a temporary folder' END AS runinplacedescription,
         t.projid
  FROM dbo.testautomations ta
  LEFT JOIN dbo.tests t ON t.testid = ta.testid
  LEFT JOIN dbo.attachments a ON a.attachmentid = ta.attachmentid;

-- ViewTestSet over TestSets (+ TestSetStats kept by sp_UpdateTestSetStats, CustomFieldValues for Custom11-90)
CREATE OR REPLACE VIEW dbo.view_testsets AS
  SELECT s.testsetid, s.projid, s.folderid, s.createuserid, s.updateuserid, s.originalid, s.importid, s.owneruserid,
         s.assigneeuserid, s.title, s.isactive, s.issequential, s.statuscode, s.prioritycode, s.executiontype,
         s.description, s.datecreated, s.dateupdated, s.eststart, s.estfinish, s.actstart, s.actfinish,
         f.foldername, f.isactive AS folderisactive,
         dbo.fn_personname(s.assigneeuserid) AS assignedtoname,
         dbo.fn_personname(s.updateuserid) AS username,
         dbo.fn_personname(s.owneruserid) AS ownername,
         (SELECT count(*)::integer FROM dbo.testsetitems i WHERE i.testsetid = s.testsetid) AS nbrtests,
         ss.lastrunstatus, ss.lastrundate, ss.lastrunbyuserid, ss.lastrunbyusername,
         COALESCE(ss.nbrtimesrun, 0) AS nbrtimesrun,
         ss.avgruntime,
         dbo.fn_runtimeformated(ss.avgruntime) AS avgruntimeformated,
         (SELECT n.description FROM dbo.notes n WHERE n.entitycode = 'TestSets' AND n.fkid = s.testsetid
           ORDER BY n.datecreated DESC, n.notesid DESC LIMIT 1) AS notesdescription,
         0 AS nbrescalations,
         NULL::timestamp AS datelastescalated,
         NULL::integer AS lastescalationruleid,
         NULL::text AS lastescalationrule,
         (SELECT count(*)::integer FROM dbo.attachments a WHERE a.entitycode = 'TestSets' AND a.fkid = s.testsetid
             AND COALESCE(a.isinternaluseonly, 'N') <> 'Y') AS nbrfilesnotsecured,
         (SELECT count(*)::integer FROM dbo.attachments a WHERE a.entitycode = 'TestSets' AND a.fkid = s.testsetid) AS nbrfiles,
         (SELECT count(*)::integer FROM dbo.notes n WHERE n.entitycode = 'TestSets' AND n.fkid = s.testsetid) AS nbrnotes,
         (SELECT count(*)::integer FROM dbo.scheduledevents e WHERE e.entitycode = 'TestSets' AND e.fkid = s.testsetid) AS nbrevents,
         s.pctcomplete, s.esthrs, s.acthrs, s.esthrsremaining,
         ss.lastrunreleaseid, ss.lastrunreleasename, ss.lastrunconfigid AS lastruntestconfigid,
         ss.lastrunconfigname AS lastruntestconfigname,
         s.custom1, s.custom2, s.custom3, s.custom4, s.custom5, s.custom6, s.custom7, s.custom8, s.custom9, s.custom10,
         s.defaulthostid,
         h.hostname AS defaulthostname,
         CASE WHEN s.isactive = 'Y' AND EXISTS (SELECT 1 FROM dbo.testsetitems i WHERE i.testsetid = s.testsetid AND i.isactive = 'Y')
              THEN 'Y' ELSE 'N' END AS allowrun,
         dbo.fn_nbrlinkeditems('TestSets', s.testsetid, 'TestSchedules') AS nbrschedules,
         s.formatversion, s.testsetparams,
         dbo.fn_nbrlinkeditems('TestSets', s.testsetid, 'ProjectTasks') AS nbrlinkedprojecttasks,
         dbo.fn_nbrlinkeditems('TestSets', s.testsetid, 'TestConfigurations') AS nbrlinkedtestconfigurations,
         dbo.fn_nbrlinkeditems('TestSets', s.testsetid, 'Bugs') AS nbrlinkedbugs,
         dbo.fn_nbrlinkeditems('TestSets', s.testsetid, 'Releases') AS nbrlinkedreleases,
         dbo.fn_nbrlinkeditems('TestSets', s.testsetid, 'FunctionalSpecs') AS nbrlinkedfunctionalspecs,
         dbo.fn_nbrlinkeditems('TestSets', s.testsetid, 'TestSchedules') AS nbrlinkedtestschedules,
         p.projname,
         cv.custom11, cv.custom12, cv.custom13, cv.custom14, cv.custom15, cv.custom16, cv.custom17, cv.custom18, cv.custom19, cv.custom20, cv.custom21, cv.custom22, cv.custom23, cv.custom24, cv.custom25, cv.custom26, cv.custom27, cv.custom28, cv.custom29, cv.custom30, cv.custom31, cv.custom32, cv.custom33, cv.custom34, cv.custom35, cv.custom36, cv.custom37, cv.custom38, cv.custom39, cv.custom40, cv.custom41, cv.custom42, cv.custom43, cv.custom44, cv.custom45, cv.custom46, cv.custom47, cv.custom48, cv.custom49, cv.custom50, cv.custom51, cv.custom52, cv.custom53, cv.custom54, cv.custom55, cv.custom56, cv.custom57, cv.custom58, cv.custom59, cv.custom60, cv.custom61, cv.custom62, cv.custom63, cv.custom64, cv.custom65, cv.custom66, cv.custom67, cv.custom68, cv.custom69, cv.custom70, cv.custom71, cv.custom72, cv.custom73, cv.custom74, cv.custom75, cv.custom76, cv.custom77, cv.custom78, cv.custom79, cv.custom80, cv.custom81, cv.custom82, cv.custom83, cv.custom84, cv.custom85, cv.custom86, cv.custom87, cv.custom88, cv.custom89, cv.custom90
  FROM dbo.testsets s
  LEFT JOIN dbo.testsetstats ss ON ss.fkid = s.testsetid
  LEFT JOIN dbo.folders f ON f.folderid = s.folderid
  LEFT JOIN dbo.testhosts h ON h.id = s.defaulthostid
  LEFT JOIN dbo.projects p ON p.projid = s.projid
  LEFT JOIN dbo.customfieldvalues cv ON cv.entitycode = 'TestSets' AND cv.fkid = s.testsetid;

-- ViewTestSetItem over TestSetItems, with the columns of its test (View_Tests, Custom11-90 of the test)
CREATE OR REPLACE VIEW dbo.view_testsetitems AS
  SELECT i.testsetitemid, i.testsetid, i.testid, i.seq, i.isactive, i.isstoppedonfail, i.datecreated, i.dateupdated,
         i.createuserid, i.updateuserid, i.assigneeuserid, i.defaulthostid, i.testsetitemparams,
         v.foldername, v.folderisactive,
         dbo.fn_personname(i.assigneeuserid) AS assignedtoname,
         dbo.fn_personname(i.updateuserid) AS username,
         v.ownername, v.lastrunbyname, v.version, v.title, v.isactive AS testisactive, v.statuscode, v.executiontype,
         v.testtype, v.priority, v.description, v.datecreated AS testdatecreated, v.dateupdated AS testdateupdated,
         v.createuserid AS testcreateuserid, v.updateuserid AS testupdateuserid, v.assigneeuserid AS testassigneeuserid,
         v.owneruserid, v.originalid, v.importid, v.scriptsourceid,
         t.custom1, t.custom2, t.custom3, t.custom4, t.custom5, t.custom6, t.custom7, t.custom8, t.custom9, t.custom10,
         v.istokenized, v.tokenfiletitle, v.testtokens, v.iterationcnt, v.nbrfailstatus, v.nbrpassstatus, v.avgruntime,
         v.avgruntimeformated, v.nbrtimesrun, v.lastrunbyuserid, v.lastruntestset, v.lastruntestsettitle, v.lastrundate,
         v.lastrunstatus, v.lastrunreleasename, v.lastruntestconfigname, v.nbrsteps, v.notesdescription,
         v.nbrescalations, v.datelastescalated, v.lastescalationruleid, v.lastescalationrule, v.nbrfilesnotsecured,
         v.nbrfiles, v.nbrnotes, v.nbrevents, v.scriptname, v.isautomated, v.projid, v.folderid,
         h.hostname AS defaulthostname,
         cv.custom11, cv.custom12, cv.custom13, cv.custom14, cv.custom15, cv.custom16, cv.custom17, cv.custom18, cv.custom19, cv.custom20, cv.custom21, cv.custom22, cv.custom23, cv.custom24, cv.custom25, cv.custom26, cv.custom27, cv.custom28, cv.custom29, cv.custom30, cv.custom31, cv.custom32, cv.custom33, cv.custom34, cv.custom35, cv.custom36, cv.custom37, cv.custom38, cv.custom39, cv.custom40, cv.custom41, cv.custom42, cv.custom43, cv.custom44, cv.custom45, cv.custom46, cv.custom47, cv.custom48, cv.custom49, cv.custom50, cv.custom51, cv.custom52, cv.custom53, cv.custom54, cv.custom55, cv.custom56, cv.custom57, cv.custom58, cv.custom59, cv.custom60, cv.custom61, cv.custom62, cv.custom63, cv.custom64, cv.custom65, cv.custom66, cv.custom67, cv.custom68, cv.custom69, cv.custom70, cv.custom71, cv.custom72, cv.custom73, cv.custom74, cv.custom75, cv.custom76, cv.custom77, cv.custom78, cv.custom79, cv.custom80, cv.custom81, cv.custom82, cv.custom83, cv.custom84, cv.custom85, cv.custom86, cv.custom87, cv.custom88, cv.custom89, cv.custom90
  FROM dbo.testsetitems i
  LEFT JOIN dbo.view_tests v ON v.testid = i.testid
  LEFT JOIN dbo.tests t ON t.testid = i.testid
  LEFT JOIN dbo.testhosts h ON h.id = i.defaulthostid
  LEFT JOIN dbo.customfieldvalues cv ON cv.entitycode = 'Tests' AND cv.fkid = i.testid;


-- ViewTestRun over TestRuns (names of its set, configuration, release, user and host)
CREATE OR REPLACE VIEW dbo.view_testruns AS
  SELECT r.testrunid, r.testsetid, s.title AS testsetname, r.testconfigid, c.configurationname, r.releaseid, r.projid,
         r.runbyuserid, dbo.fn_personname(r.runbyuserid) AS runbyusername, r.issequential, r.statuscode,
         r.executiontype, r.datestarted, r.datefinished, r.nbrtests, r.nbrpassed, r.nbrfailed, r.nbrblocked,
         r.nbrskipped, r.nbrnotapplicable, r.nbrawaitingrun, r.runtime,
         dbo.fn_runtimeformated(r.runtime) AS runtimeformated,
         rl.title AS releasename,
         COALESCE(r.runbyhostid, 0) AS runbyhostid,
         h.hostname AS testhost,
         r.agents, r.scheduleid, r.runningsince, r.customfieldsdefinition, r.testrunparams,
         c.iscbt, c.operatingsystem, c.browser, c.resolution,
         (SELECT count(*)::integer FROM dbo.attachments a
            JOIN dbo.testrunresults rr ON a.entitycode = 'TestRunResults' AND a.fkid = rr.testrunresultid
            JOIN dbo.testrunitems ri ON ri.testrunitemid = rr.testrunitemid
           WHERE ri.testrunid = r.testrunid) AS nbractualresultfiles
  FROM dbo.testruns r
  LEFT JOIN dbo.testsets s ON s.testsetid = r.testsetid
  LEFT JOIN dbo.testconfigurations c ON c.configid = r.testconfigid
  LEFT JOIN dbo.releases rl ON rl.id = r.releaseid
  LEFT JOIN dbo.testhosts h ON h.id = r.runbyhostid;

-- ViewTestRunItem over TestRunItems (its run, its test and the test's stats, log and report files)
CREATE OR REPLACE VIEW dbo.view_testrunitems AS
  SELECT i.testrunitemid, r.testsetid, r.projid, i.testrunid, i.testid, t.title AS testname, i.version, i.seq,
         i.statuscode, i.datestarted, i.datefinished, i.runtime,
         dbo.fn_runtimeformated(i.runtime) AS runtimeformated,
         i.isstoppedonfail,
         ts.lastrunbyname,
         r.releaseid, rl.title AS releasename, r.testconfigid, c.configurationname, s.title AS testsetname,
         COALESCE(ts.avgruntime, 0) AS avgruntime,
         dbo.fn_runtimeformated(ts.avgruntime) AS avgruntimeformated,
         f.foldername, t.description AS testdescription, t.priority AS testpriority, ts.lastrundate,
         i.iterationcnt, t.istokenized, r.datestarted AS testrunstarted,
         i.runbyuserid, dbo.fn_personname(i.runbyuserid) AS runbyusername,
         ts.lastrunstatus,
         i.statusupdatedby, dbo.fn_personname(i.statusupdatedby) AS statusupdatedbyusername,
         COALESCE(i.runbyhostid, 0) AS runbyhostid,
         h.hostname AS testhost,
         CASE WHEN EXISTS (SELECT 1 FROM dbo.testautomations ta WHERE ta.testid = i.testid AND COALESCE(ta.isactive, 'Y') = 'Y')
              THEN 'Y' ELSE 'N' END AS automated,
         (SELECT a.filename FROM dbo.attachments a WHERE a.entitycode = 'TestRunItems' AND a.fkid = i.testrunitemid
             AND a.filename LIKE 'report.%' ORDER BY a.attachmentid DESC LIMIT 1) AS filereport,
         (SELECT a.filename FROM dbo.attachments a WHERE a.entitycode = 'TestRunItems' AND a.fkid = i.testrunitemid
             AND a.filename LIKE 'logs.%' ORDER BY a.attachmentid DESC LIMIT 1) AS filelog,
         i.seqtoken,
         (SELECT count(*)::integer FROM dbo.attachments a
            JOIN dbo.testrunresults rr ON a.entitycode = 'TestRunResults' AND a.fkid = rr.testrunresultid
           WHERE rr.testrunitemid = i.testrunitemid) AS nbractualresultfiles,
         i.custom1, i.custom2, i.custom3, i.custom4, i.custom5, i.custom6, i.custom7, i.custom8, i.custom9, i.custom10,
         cv.custom11, cv.custom12, cv.custom13, cv.custom14, cv.custom15, cv.custom16, cv.custom17, cv.custom18, cv.custom19, cv.custom20, cv.custom21, cv.custom22, cv.custom23, cv.custom24, cv.custom25, cv.custom26, cv.custom27, cv.custom28, cv.custom29, cv.custom30, cv.custom31, cv.custom32, cv.custom33, cv.custom34, cv.custom35, cv.custom36, cv.custom37, cv.custom38, cv.custom39, cv.custom40, cv.custom41, cv.custom42, cv.custom43, cv.custom44, cv.custom45, cv.custom46, cv.custom47, cv.custom48, cv.custom49, cv.custom50, cv.custom51, cv.custom52, cv.custom53, cv.custom54, cv.custom55, cv.custom56, cv.custom57, cv.custom58, cv.custom59, cv.custom60, cv.custom61, cv.custom62, cv.custom63, cv.custom64, cv.custom65, cv.custom66, cv.custom67, cv.custom68, cv.custom69, cv.custom70, cv.custom71, cv.custom72, cv.custom73, cv.custom74, cv.custom75, cv.custom76, cv.custom77, cv.custom78, cv.custom79, cv.custom80, cv.custom81, cv.custom82, cv.custom83, cv.custom84, cv.custom85, cv.custom86, cv.custom87, cv.custom88, cv.custom89, cv.custom90
  FROM dbo.testrunitems i
  LEFT JOIN dbo.testruns r ON r.testrunid = i.testrunid
  LEFT JOIN dbo.tests t ON t.testid = i.testid
  LEFT JOIN dbo.teststats ts ON ts.fkid = i.testid
  LEFT JOIN dbo.folders f ON f.folderid = t.folderid
  LEFT JOIN dbo.testsets s ON s.testsetid = r.testsetid
  LEFT JOIN dbo.testconfigurations c ON c.configid = r.testconfigid
  LEFT JOIN dbo.releases rl ON rl.id = r.releaseid
  LEFT JOIN dbo.testhosts h ON h.id = i.runbyhostid
  LEFT JOIN dbo.customfieldvalues cv ON cv.entitycode = 'TestRunItems' AND cv.fkid = i.testrunitemid;

-- ViewTestRunResult over TestRunResults (its item's run and test)
CREATE OR REPLACE VIEW dbo.view_testrunresults AS
  SELECT rr.testrunresultid, rr.testrunitemid, rr.seq, rr.isstoppedonfail, rr.statuscode, rr.step, rr.expectedresult,
         rr.actualresult, rr.teststepid, rr.stepcriteria,
         r.projid, i.testrunid, i.iterationcnt, t.istokenized
  FROM dbo.testrunresults rr
  LEFT JOIN dbo.testrunitems i ON i.testrunitemid = rr.testrunitemid
  LEFT JOIN dbo.testruns r ON r.testrunid = i.testrunid
  LEFT JOIN dbo.tests t ON t.testid = i.testid;


-- ViewTestConfiguration over TestConfigurations
CREATE OR REPLACE VIEW dbo.view_testconfigurations AS
  SELECT c.configid, c.folderid, c.description, c.isactive, c.createuserid, c.updateuserid, c.datecreated,
         c.dateupdated, COALESCE(c.owneruserid, c.createuserid) AS owneruserid,
         dbo.fn_personname(COALESCE(c.owneruserid, c.createuserid)) AS ownername,
         (SELECT count(*)::integer FROM dbo.attachments a WHERE a.entitycode = 'TestConfigurations' AND a.fkid = c.configid
             AND COALESCE(a.isinternaluseonly, 'N') <> 'Y') AS nbrfilesnotsecured,
         f.foldername, f.isactive AS folderisactive,
         dbo.fn_personname(c.updateuserid) AS username,
         (SELECT count(*)::integer FROM dbo.attachments a WHERE a.entitycode = 'TestConfigurations' AND a.fkid = c.configid) AS nbrfiles,
         (SELECT count(*)::integer FROM dbo.notes n WHERE n.entitycode = 'TestConfigurations' AND n.fkid = c.configid) AS nbrnotes,
         (SELECT n.description FROM dbo.notes n WHERE n.entitycode = 'TestConfigurations' AND n.fkid = c.configid
           ORDER BY n.datecreated DESC, n.notesid DESC LIMIT 1) AS notesdescription,
         c.originalid, c.importid, c.iscbt, c.operatingsystem, c.browser, c.resolution,
         dbo.fn_nbrlinkeditems('TestConfigurations', c.configid, 'TestConfigurations') AS nbrlinkedtestconfigurations,
         dbo.fn_nbrlinkeditems('TestConfigurations', c.configid, 'Contacts') AS nbrlinkedcontacts,
         dbo.fn_nbrlinkeditems('TestConfigurations', c.configid, 'Bugs') AS nbrlinkedbugs,
         dbo.fn_nbrlinkeditems('TestConfigurations', c.configid, 'FunctionalSpecs') AS nbrlinkedfunctionalspecs,
         dbo.fn_nbrlinkeditems('TestConfigurations', c.configid, 'TestSets') AS nbrlinkedtestsets,
         dbo.fn_nbrlinkeditems('TestConfigurations', c.configid, 'Tests') AS nbrlinkedtests,
         dbo.fn_nbrlinkeditems('TestConfigurations', c.configid, 'TestHosts') AS nbrlinkedtesthosts,
         c.projid, c.configurationname
  FROM dbo.testconfigurations c
  LEFT JOIN dbo.folders f ON f.folderid = c.folderid;

-- ViewTestSchedule over TestSchedules (its host, release and configuration; Custom11-90)
CREATE OR REPLACE VIEW dbo.view_testschedules AS
  SELECT s.id, s.hostid, s.agents, s.daysrun, s.datebegin, s.dateend, s.timerun, s.isactive, s.projid, s.createuserid,
         s.updateuserid, s.dateupdated, s.datecreated, s.lastscheduledate,
         s.custom1, s.custom2, s.custom3, s.custom4, s.custom5, s.custom6, s.custom7, s.custom8, s.custom9, s.custom10,
         s.title, s.releaseid, s.testconfigid,
         s.createuserid AS owneruserid,
         s.datecreated AS dateopened,
         dbo.fn_personname(s.createuserid) AS ownername,
         dbo.fn_personname(s.createuserid) AS openedbyname,
         h.hostname, rl.title AS releasename, c.configurationname,
         dbo.fn_personname(s.updateuserid) AS username,
         (SELECT count(*)::integer FROM dbo.attachments a WHERE a.entitycode = 'TestSchedules' AND a.fkid = s.id) AS nbrfiles,
         (SELECT count(*)::integer FROM dbo.notes n WHERE n.entitycode = 'TestSchedules' AND n.fkid = s.id) AS nbrnotes,
         dbo.fn_nbrlinkeditems('TestSchedules', s.id, 'TestSets') AS nbrlinkedtestsets,
         dbo.fn_nbrlinkeditems('TestSchedules', s.id, 'Tests') AS nbrlinkedtests,
         cv.custom11, cv.custom12, cv.custom13, cv.custom14, cv.custom15, cv.custom16, cv.custom17, cv.custom18, cv.custom19, cv.custom20, cv.custom21, cv.custom22, cv.custom23, cv.custom24, cv.custom25, cv.custom26, cv.custom27, cv.custom28, cv.custom29, cv.custom30, cv.custom31, cv.custom32, cv.custom33, cv.custom34, cv.custom35, cv.custom36, cv.custom37, cv.custom38, cv.custom39, cv.custom40, cv.custom41, cv.custom42, cv.custom43, cv.custom44, cv.custom45, cv.custom46, cv.custom47, cv.custom48, cv.custom49, cv.custom50, cv.custom51, cv.custom52, cv.custom53, cv.custom54, cv.custom55, cv.custom56, cv.custom57, cv.custom58, cv.custom59, cv.custom60, cv.custom61, cv.custom62, cv.custom63, cv.custom64, cv.custom65, cv.custom66, cv.custom67, cv.custom68, cv.custom69, cv.custom70, cv.custom71, cv.custom72, cv.custom73, cv.custom74, cv.custom75, cv.custom76, cv.custom77, cv.custom78, cv.custom79, cv.custom80, cv.custom81, cv.custom82, cv.custom83, cv.custom84, cv.custom85, cv.custom86, cv.custom87, cv.custom88, cv.custom89, cv.custom90
  FROM dbo.testschedules s
  LEFT JOIN dbo.testhosts h ON h.id = s.hostid
  LEFT JOIN dbo.releases rl ON rl.id = s.releaseid
  LEFT JOIN dbo.testconfigurations c ON c.configid = s.testconfigid
  LEFT JOIN dbo.customfieldvalues cv ON cv.entitycode = 'TestSchedules' AND cv.fkid = s.id;

-- ViewTestHost over TestHosts
CREATE OR REPLACE VIEW dbo.view_testhosts AS
  SELECT h.id, h.deptid, h.hostname AS title, h.hostname, h.description, h.hostconfiguration, h.os, h.isactive,
         h.datecreated AS dateopened, h.datecreated, h.dateupdated, h.lastactivitydate, h.createuserid, h.updateuserid,
         h.assigneeuserid, h.lastactivitystatus, h.agentversion,
         dbo.fn_personname(h.createuserid) AS openedbyname,
         dbo.fn_personname(h.assigneeuserid) AS assignedtoname,
         dbo.fn_personname(h.updateuserid) AS username,
         (SELECT n.description FROM dbo.notes n WHERE n.entitycode = 'TestHosts' AND n.fkid = h.id
           ORDER BY n.datecreated DESC, n.notesid DESC LIMIT 1) AS notesdescription,
         (SELECT count(*)::integer FROM dbo.attachments a WHERE a.entitycode = 'TestHosts' AND a.fkid = h.id) AS nbrfiles,
         (SELECT count(*)::integer FROM dbo.notes n WHERE n.entitycode = 'TestHosts' AND n.fkid = h.id) AS nbrnotes,
         h.securitytoken,
         (SELECT count(*)::integer FROM dbo.testruns r WHERE r.runbyhostid = h.id) AS nbrtimesrun,
         dbo.fn_nbrlinkeditems('TestHosts', h.id, 'TestConfigurations') AS nbrlinkedtestconfigurations,
         h.agents, h.formatversion::text AS formatversion
  FROM dbo.testhosts h;

-- ViewTestHostRun: number of runs of each host per project
CREATE OR REPLACE VIEW dbo.view_testhostruns AS
  SELECT r.runbyhostid AS id, r.projid, count(*)::integer AS nbrruns
  FROM dbo.testruns r
  WHERE r.runbyhostid IS NOT NULL AND r.projid IS NOT NULL
  GROUP BY r.runbyhostid, r.projid;

-- ViewTestRunsReadyForHost: the runs given to a host that it has still to run (awaiting run or in progress, and
-- due: no RunningSince or one already past)
CREATE OR REPLACE VIEW dbo.view_testrunsreadyforhost AS
  SELECT v.testrunid, v.testsetid, v.testsetname, v.testconfigid, v.configurationname, v.releaseid, v.projid,
         v.runbyuserid, v.runbyusername, v.issequential, v.statuscode, v.executiontype, v.datestarted, v.datefinished,
         v.nbrtests, v.nbrpassed, v.nbrfailed, v.nbrblocked, v.nbrskipped, v.nbrnotapplicable, v.nbrawaitingrun,
         v.runtime, v.runtimeformated, v.releasename, v.runbyhostid, v.agents, v.testrunparams
  FROM dbo.view_testruns v
  WHERE v.runbyhostid > 0
    AND v.statuscode IN ('Awaiting Run', 'In Progress')
    AND (v.runningsince IS NULL OR v.runningsince <= dbo.getdate());

-- ViewTestVersionHistory over TestVersionHistory
CREATE OR REPLACE VIEW dbo.view_testversionhistory AS
  SELECT vh.testversionid,
         f.foldername,
         dbo.fn_personname(vh.assigneeuserid) AS assignedtoname,
         dbo.fn_personname(vh.updateuserid) AS username,
         dbo.fn_personname(vh.owneruserid) AS ownername,
         dbo.fn_personname(vh.lastrunbyuserid) AS lastrunbyname,
         vh.testid, vh.version, vh.folderid, vh.title, vh.isactive, vh.statuscode, vh.executiontype, vh.testtype,
         vh.priority, vh.description, vh.datecreated, vh.dateupdated, vh.createuserid, vh.updateuserid,
         vh.assigneeuserid, vh.owneruserid, vh.originalid, vh.importid, vh.scriptsourceid,
         (SELECT count(*)::integer FROM dbo.testrunitems i WHERE i.testid = vh.testid AND i.version = vh.version) AS nbrtestruns,
         CASE WHEN vh.iscurrentversion OR EXISTS (SELECT 1 FROM dbo.testrunitems i WHERE i.testid = vh.testid AND i.version = vh.version)
              THEN 'N' ELSE 'Y' END AS allowdelete,
         CASE WHEN vh.iscurrentversion THEN 'Y' ELSE 'N' END AS iscurrentversion,
         CASE WHEN vh.istokenized THEN 'Y' ELSE 'N' END AS istokenized,
         vh.tokenfiletitle, vh.testtokens, COALESCE(vh.iterationcnt, 0) AS iterationcnt,
         (SELECT count(*)::integer FROM dbo.testrunitems i WHERE i.testid = vh.testid AND i.version = vh.version AND i.statuscode = 'Failed') AS nbrfailstatus,
         (SELECT count(*)::integer FROM dbo.testrunitems i WHERE i.testid = vh.testid AND i.version = vh.version AND i.statuscode = 'Passed') AS nbrpassstatus,
         COALESCE(vh.avgruntime, 0) AS avgruntime, vh.avgruntimeformated,
         (SELECT count(*)::integer FROM dbo.testrunitems i WHERE i.testid = vh.testid AND i.version = vh.version AND i.datefinished IS NOT NULL) AS nbrtimesrun,
         COALESCE(vh.lastrunbyuserid, 0) AS lastrunbyuserid, COALESCE(vh.lastruntestset, 0) AS lastruntestset,
         vh.lastruntestsettitle, vh.lastrundate, vh.lastrunstatus, COALESCE(vh.lastruntestconfigid, 0) AS lastruntestconfigid,
         c.configurationname AS lastruntestconfigname,
         COALESCE(vh.lastrunreleaseid, 0) AS lastrunreleaseid,
         rl.title AS lastrunreleasename,
         (SELECT count(*)::integer FROM dbo.teststepsversionhistory sv WHERE sv.testversionhistoryid = vh.testversionid) AS nbrsteps,
         NULL::text AS notesdescription,
         0 AS nbrescalations, vh.datelastescalated, vh.lastescalationruleid, NULL::text AS lastescalationrule,
         0 AS nbrfilesnotsecured, 0 AS nbrfiles, 0 AS nbrnotes, 0 AS nbrevents,
         (SELECT a.filename FROM dbo.attachments a WHERE a.attachmentid = vh.scriptsourceid) AS scriptname,
         0 AS nbrschedules, 0 AS nbrautomations,
         CASE WHEN vh.isautomated THEN 'Y' ELSE 'N' END AS isautomated,
         vh.projid, vh.testparams, vh.formatversion
  FROM dbo.testversionhistory vh
  LEFT JOIN dbo.folders f ON f.folderid = vh.folderid
  LEFT JOIN dbo.testconfigurations c ON c.configid = vh.lastruntestconfigid
  LEFT JOIN dbo.releases rl ON rl.id = vh.lastrunreleaseid;

-- ViewTestStepsVersionHistory over TestStepsVersionHistory
CREATE OR REPLACE VIEW dbo.view_teststepsversionhistory AS
  SELECT sv.teststepversionid, sv.testversionhistoryid, sv.testid, sv.teststepid, sv.title, sv.seq, sv.isstoppedonfail,
         sv.step, sv.stepcriteria, sv.expectedresult, sv.datecreated, sv.dateupdated, sv.createuserid, sv.updateuserid,
         (SELECT a.filename FROM dbo.attachments a WHERE a.attachmentid = sv.scriptsourceid) AS scriptname,
         (SELECT count(*)::integer FROM dbo.attachments a WHERE a.entitycode = 'TestSteps' AND a.fkid = sv.teststepid) AS nbrfiles,
         dbo.fn_personname(sv.createuserid) AS createusername,
         dbo.fn_personname(sv.updateuserid) AS username,
         sv.projectid, sv.scriptsourceid, sv.calltotestid, sv.calltotesttitle,
         sv.projectid AS projid, sv.calltotestparams, sv.formatversion
  FROM dbo.teststepsversionhistory sv;

-- ViewTestsForResume: tests with a run item that was started and not finished, by the user who runs it
CREATE OR REPLACE VIEW dbo.view_testsforresume AS
  SELECT DISTINCT i.testid, i.runbyuserid
  FROM dbo.testrunitems i
  WHERE i.datestarted IS NOT NULL AND i.datefinished IS NULL;


-- ViewExploratoryTest over ExploratoryTests (NotifySocketURL is filled by ExploratoryTestManager from the settings)
CREATE OR REPLACE VIEW dbo.view_exploratorytests AS
  SELECT e.id, e.title, e.statuscode, e.datestarted, e.datefinished, e.runtime,
         dbo.fn_runtimeformated(e.runtime) AS runtimeformated,
         e.sourcetestid, e.releaseid, rl.title AS releasename, e.testconfigid, c.configurationname,
         e.userid, dbo.fn_personname(e.userid) AS username, e.runningsince,
         NULL::text AS notifysocketurl,
         e.projid, e.formatversion::text AS formatversion
  FROM dbo.exploratorytests e
  LEFT JOIN dbo.releases rl ON rl.id = e.releaseid
  LEFT JOIN dbo.testconfigurations c ON c.configid = e.testconfigid;

-- ViewExploratoryTestStep over ExploratoryTestSteps (with its session's user, project and title)
CREATE OR REPLACE VIEW dbo.view_exploratoryteststeps AS
  SELECT s.id, s.testid, s.seq, s.isstoppedonfail, s.statuscode, s.step, s.expectedresult, s.actualresult,
         e.userid, e.projid, e.title, s.formatversion::text AS formatversion
  FROM dbo.exploratoryteststeps s
  LEFT JOIN dbo.exploratorytests e ON e.id = s.testid;

-- ViewEmailAlert over Alerts: the alerts sent by e-mail, with the address and name of the person they go to (read by
-- the alerts a test run's change sends, TestRunAlertGenerator through AlertRecipientProvider)
CREATE OR REPLACE VIEW dbo.view_emailalerts AS
  SELECT a.alertid, a.appcode, a.userid, a.entitycode, a.eventrule, a.colname, a.onupdatevalue, a.alertmessage,
         a.listtypecode, a.deptid, a.projid, p.email, dbo.fn_personname(a.userid) AS username
  FROM dbo.alerts a
  LEFT JOIN dbo.persons p ON p.userid = a.userid
  WHERE a.isemail = 'Y';
