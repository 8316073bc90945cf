-- Stored procedures of the test area, as functions (see 000_schema.sql for the calling convention): test versions
-- and statistics (ZALNETIA.Core TestRepository, TestRunItemRepository, TestSetRepository), the life of a test run (ZALNETIA.Core
-- TestRunRepository, TestRunItemRepository and the managers above them: TestRunManager, TestRunItemManager) and the
-- activity of a test host (TestHostRepository, TableTestHostRepository). Each is written from what its wrapper sends
-- (ZALNETIA.Core Repository/StoredProcedures) and what its callers expect back.
-- Statuses are the codes the code itself writes and compares: a run or an item is "Awaiting Run" or "In Progress"
-- (also "Paused" for a run) until it ends as "Passed", "Failed", "Blocked", "Skipped", "Incomplete" or "N/A".
-- Run times are seconds.

-- sp_UpdateTestStats @TestId: the run statistics of one test (TestStats, one row per test, FKId = TestId) from its
-- finished run items: how often, how it went, how long on average, and the last run with its set, configuration,
-- release and runner.
CREATE OR REPLACE FUNCTION dbo.sp_UpdateTestStats(p_TestId integer) RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
  v_times integer; v_pass integer; v_fail integer; v_avg integer; v_steps integer;
  v_last record;
BEGIN
  IF p_TestId IS NULL OR NOT EXISTS (SELECT 1 FROM dbo.tests WHERE testid = p_TestId) THEN
    RETURN;
  END IF;
  SELECT count(*), count(*) FILTER (WHERE i.statuscode = 'Passed'), count(*) FILTER (WHERE i.statuscode = 'Failed'),
         COALESCE(avg(NULLIF(i.runtime, 0)), 0)::integer
    INTO v_times, v_pass, v_fail, v_avg
    FROM dbo.testrunitems i
   WHERE i.testid = p_TestId AND i.datefinished IS NOT NULL;
  SELECT count(*) INTO v_steps FROM dbo.teststeps WHERE testid = p_TestId;
  SELECT i.statuscode, i.datefinished, COALESCE(i.runbyuserid, i.statusupdatedby, r.runbyuserid) AS userid,
         r.testsetid, s.title AS testsettitle, r.testconfigid, c.configurationname, r.releaseid, rl.title AS releasename
    INTO v_last
    FROM dbo.testrunitems i
    JOIN dbo.testruns r ON r.testrunid = i.testrunid
    LEFT JOIN dbo.testsets s ON s.testsetid = r.testsetid
    LEFT JOIN dbo.testconfigurations c ON c.configid = r.testconfigid
    LEFT JOIN dbo.releases rl ON rl.id = r.releaseid
   WHERE i.testid = p_TestId AND i.datefinished IS NOT NULL
   ORDER BY i.datefinished DESC, i.testrunitemid DESC
   LIMIT 1;
  IF NOT EXISTS (SELECT 1 FROM dbo.teststats WHERE fkid = p_TestId) THEN
    INSERT INTO dbo.teststats (fkid) VALUES (p_TestId);
  END IF;
  UPDATE dbo.teststats
     SET nbrtimesrun = v_times, nbrpassstatus = v_pass, nbrfailstatus = v_fail, avgruntime = v_avg, nbrsteps = v_steps,
         lastrunstatus = v_last.statuscode, lastrundate = v_last.datefinished, lastrunbyuserid = v_last.userid,
         lastrunbyname = dbo.fn_personname(v_last.userid), lastruntestset = v_last.testsetid,
         lastruntestsettitle = v_last.testsettitle, lastruntestconfigid = v_last.testconfigid,
         lastruntestconfigname = v_last.configurationname, lastrunreleaseid = v_last.releaseid,
         lastrunreleasename = v_last.releasename
   WHERE fkid = p_TestId;
END $$;

-- sp_UpdateTestStatsBulk @TestIds: the same for each test of a comma-separated id list.
CREATE OR REPLACE FUNCTION dbo.sp_UpdateTestStatsBulk(p_TestIds text) RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
  v_id text;
BEGIN
  FOREACH v_id IN ARRAY string_to_array(COALESCE(p_TestIds, ''), ',') LOOP
    IF btrim(v_id) ~ '^[0-9]+$' THEN
      PERFORM dbo.sp_UpdateTestStats(btrim(v_id)::integer);
    END IF;
  END LOOP;
END $$;

-- sp_UpdateTestSetStats @TestSetId: the run statistics of one test set (TestSetStats, FKId = TestSetId) from its
-- finished runs.
CREATE OR REPLACE FUNCTION dbo.sp_UpdateTestSetStats(p_TestSetId integer) RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
  v_tests integer; v_times integer; v_avg integer;
  v_last record;
BEGIN
  IF p_TestSetId IS NULL OR NOT EXISTS (SELECT 1 FROM dbo.testsets WHERE testsetid = p_TestSetId) THEN
    RETURN;
  END IF;
  SELECT count(*) INTO v_tests FROM dbo.testsetitems WHERE testsetid = p_TestSetId;
  SELECT count(*), COALESCE(avg(NULLIF(r.runtime, 0)), 0)::integer INTO v_times, v_avg
    FROM dbo.testruns r WHERE r.testsetid = p_TestSetId AND r.datefinished IS NOT NULL;
  SELECT r.statuscode, r.datefinished, r.runbyuserid, r.testconfigid, c.configurationname, r.releaseid, rl.title AS releasename
    INTO v_last
    FROM dbo.testruns r
    LEFT JOIN dbo.testconfigurations c ON c.configid = r.testconfigid
    LEFT JOIN dbo.releases rl ON rl.id = r.releaseid
   WHERE r.testsetid = p_TestSetId AND r.datefinished IS NOT NULL
   ORDER BY r.datefinished DESC, r.testrunid DESC
   LIMIT 1;
  IF NOT EXISTS (SELECT 1 FROM dbo.testsetstats WHERE fkid = p_TestSetId) THEN
    INSERT INTO dbo.testsetstats (fkid) VALUES (p_TestSetId);
  END IF;
  UPDATE dbo.testsetstats
     SET nbrtests = v_tests, nbrtimesrun = v_times, avgruntime = v_avg, lastrunstatus = v_last.statuscode,
         lastrundate = v_last.datefinished, lastrunbyuserid = v_last.runbyuserid,
         lastrunbyusername = dbo.fn_personname(v_last.runbyuserid), lastrunconfigid = v_last.testconfigid,
         lastrunconfigname = v_last.configurationname, lastrunreleaseid = v_last.releaseid,
         lastrunreleasename = v_last.releasename
   WHERE fkid = p_TestSetId;
END $$;

-- sp_CreateTestVersion @TestId, @UpdateUserId: a new version of a test: the next version number goes on the test, and
-- the test as it now stands (with its steps) is kept in TestVersionHistory as the current version.
CREATE OR REPLACE FUNCTION dbo.sp_CreateTestVersion(p_TestId integer, p_UpdateUserId integer) RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
  v_version integer;
  v_historyid integer;
BEGIN
  IF p_TestId IS NULL OR NOT EXISTS (SELECT 1 FROM dbo.tests WHERE testid = p_TestId) THEN
    RETURN;
  END IF;
  SELECT COALESCE(max(version), 0) + 1 INTO v_version FROM dbo.testversionhistory WHERE testid = p_TestId;
  UPDATE dbo.tests SET version = v_version WHERE testid = p_TestId;
  UPDATE dbo.testversionhistory SET iscurrentversion = false WHERE testid = p_TestId AND iscurrentversion;
  INSERT INTO dbo.testversionhistory (testid, version, folderid, title, isactive, statuscode, executiontype, testtype,
         priority, description, datecreated, dateupdated, createuserid, updateuserid, assigneeuserid, owneruserid,
         originalid, importid, scriptsourceid, iscurrentversion, istokenized, tokenfiletitle, testtokens, iterationcnt,
         avgruntime, avgruntimeformated, lastrunbyuserid, lastruntestset, lastruntestsettitle, lastrundate,
         lastrunstatus, lastruntestconfigid, lastrunreleaseid, isautomated, projid, testparams, formatversion)
  SELECT v.testid, v_version, v.folderid, v.title, v.isactive, v.statuscode, v.executiontype, v.testtype, v.priority,
         v.description, dbo.getdate(), dbo.getdate(), v.createuserid, COALESCE(p_UpdateUserId, v.updateuserid),
         v.assigneeuserid, v.owneruserid, v.originalid, v.importid, v.scriptsourceid, true, COALESCE(v.istokenized = 'Y', false),
         v.tokenfiletitle, v.testtokens, v.iterationcnt, v.avgruntime, v.avgruntimeformated, v.lastrunbyuserid,
         v.lastruntestset, v.lastruntestsettitle, v.lastrundate, v.lastrunstatus, v.lastruntestconfigid,
         v.lastrunreleaseid, v.isautomated = 'Y', v.projid, v.testparams, v.formatversion
    FROM dbo.view_tests v WHERE v.testid = p_TestId
  RETURNING testversionid INTO v_historyid;
  INSERT INTO dbo.teststepsversionhistory (testversionhistoryid, testid, teststepid, title, seq, isstoppedonfail, step,
         stepcriteria, expectedresult, datecreated, dateupdated, createuserid, updateuserid, projectid, scriptsourceid,
         calltotestid, calltotesttitle, calltotestparams, formatversion)
  SELECT v_historyid, s.testid, s.teststepid, s.title, s.seq, s.isstoppedonfail, s.step, s.stepcriteria,
         s.expectedresult, s.datecreated, s.dateupdated, s.createuserid, s.updateuserid, COALESCE(s.projectid, t.projid),
         s.scriptsourceid, s.calltotestid, s.calltotesttitle, s.calltotestparams, s.formatversion
    FROM dbo.teststeps s JOIN dbo.tests t ON t.testid = s.testid
   WHERE s.testid = p_TestId
   ORDER BY s.seq;
END $$;

-- sp_UpdateTestRunsByTestRun @TestRunId: a run's counts and run time from its items; while the run is open its status
-- follows them (all items ended: "Failed" when any failed or was blocked, else "Passed"; some item begun: "In
-- Progress"). A status the run already ended with stays. The statistics of its tests and its set follow.
CREATE OR REPLACE FUNCTION dbo.sp_UpdateTestRunsByTestRun(p_TestRunId integer) RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
  v_run record;
  c record;
  v_status text;
  v_testid integer;
BEGIN
  SELECT * INTO v_run FROM dbo.testruns WHERE testrunid = p_TestRunId;
  IF NOT FOUND THEN
    RETURN;
  END IF;
  SELECT count(*) AS total,
         count(*) FILTER (WHERE statuscode = 'Passed') AS passed,
         count(*) FILTER (WHERE statuscode = 'Failed') AS failed,
         count(*) FILTER (WHERE statuscode = 'Blocked') AS blocked,
         count(*) FILTER (WHERE statuscode = 'Skipped') AS skipped,
         count(*) FILTER (WHERE statuscode = 'N/A') AS notapplicable,
         count(*) FILTER (WHERE statuscode IS NULL OR statuscode = 'Awaiting Run') AS awaiting,
         count(*) FILTER (WHERE statuscode IS NULL OR statuscode IN ('Awaiting Run', 'In Progress')) AS open,
         COALESCE(sum(runtime), 0) AS runtime
    INTO c
    FROM dbo.testrunitems WHERE testrunid = p_TestRunId;
  v_status := v_run.statuscode;
  IF v_status IS NULL OR v_status IN ('Awaiting Run', 'In Progress', 'Paused') THEN
    IF c.total > 0 AND c.open = 0 THEN
      v_status := CASE WHEN c.failed + c.blocked > 0 THEN 'Failed' ELSE 'Passed' END;
    ELSIF c.total > c.awaiting AND v_status IS DISTINCT FROM 'Paused' THEN
      v_status := 'In Progress';
    END IF;
  END IF;
  UPDATE dbo.testruns
     SET nbrtests = c.total, nbrpassed = c.passed, nbrfailed = c.failed, nbrblocked = c.blocked, nbrskipped = c.skipped,
         nbrnotapplicable = c.notapplicable, nbrawaitingrun = c.awaiting,
         runtime = GREATEST(COALESCE(runtime, 0), c.runtime),
         statuscode = v_status,
         datefinished = CASE WHEN v_status IN ('Awaiting Run', 'In Progress', 'Paused') THEN NULL
                             ELSE COALESCE(datefinished, dbo.getdate()) END
   WHERE testrunid = p_TestRunId;
  FOR v_testid IN SELECT DISTINCT testid FROM dbo.testrunitems WHERE testrunid = p_TestRunId AND testid IS NOT NULL LOOP
    PERFORM dbo.sp_UpdateTestStats(v_testid);
  END LOOP;
  IF v_run.testsetid > 0 THEN
    PERFORM dbo.sp_UpdateTestSetStats(v_run.testsetid);
  END IF;
END $$;

-- sp_UpdateTestRunsByTestRunItem @TestRunItemId: the same for the run of one item.
CREATE OR REPLACE FUNCTION dbo.sp_UpdateTestRunsByTestRunItem(p_TestRunItemId integer) RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  PERFORM dbo.sp_UpdateTestRunsByTestRun(testrunid) FROM dbo.testrunitems WHERE testrunitemid = p_TestRunItemId;
END $$;

-- sp_Tests_UpdateRunItemStatus @TestRunItemId, @Status, @RunTime, @UpdateUserId: records an item's status, who set it
-- and its run time; an item that ends gets its finish date, one set back to waiting loses it.
CREATE OR REPLACE FUNCTION dbo.sp_Tests_UpdateRunItemStatus(p_TestRunItemId integer, p_Status text, p_RunTime integer,
  p_UpdateUserId integer) RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  IF NOT EXISTS (SELECT 1 FROM dbo.testrunitems WHERE testrunitemid = p_TestRunItemId) THEN
    RAISE EXCEPTION 'The test run item % does not exist.', p_TestRunItemId;
  END IF;
  UPDATE dbo.testrunitems
     SET statuscode = p_Status,
         runtime = CASE WHEN COALESCE(p_RunTime, 0) > 0 THEN p_RunTime ELSE runtime END,
         statusupdatedby = p_UpdateUserId,
         runbyuserid = CASE WHEN runbyhostid IS NULL THEN COALESCE(runbyuserid, p_UpdateUserId) ELSE runbyuserid END,
         datestarted = CASE WHEN p_Status = 'Awaiting Run' THEN NULL ELSE COALESCE(datestarted, dbo.getdate()) END,
         datefinished = CASE WHEN p_Status IN ('Awaiting Run', 'In Progress') THEN NULL ELSE dbo.getdate() END
   WHERE testrunitemid = p_TestRunItemId;
END $$;

-- sp_Tests_UpdateRunStatus @TestRunId, @Status, @UpdateUserId: sets a run's status; a run that ends gets its finish
-- date and its clock stops.
CREATE OR REPLACE FUNCTION dbo.sp_Tests_UpdateRunStatus(p_TestRunId integer, p_Status text, p_UpdateUserId integer)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  IF NOT EXISTS (SELECT 1 FROM dbo.testruns WHERE testrunid = p_TestRunId) THEN
    RAISE EXCEPTION 'The test run % does not exist.', p_TestRunId;
  END IF;
  IF p_Status IN ('Awaiting Run', 'In Progress', 'Paused') THEN
    UPDATE dbo.testruns SET statuscode = p_Status, datefinished = NULL WHERE testrunid = p_TestRunId;
  ELSE
    UPDATE dbo.testruns
       SET statuscode = p_Status,
           runtime = COALESCE(runtime, 0) + CASE WHEN runningsince IS NOT NULL AND runningsince <= dbo.getdate()
                     THEN extract(epoch FROM dbo.getdate() - runningsince)::integer ELSE 0 END,
           runningsince = NULL,
           datefinished = COALESCE(datefinished, dbo.getdate())
     WHERE testrunid = p_TestRunId;
  END IF;
END $$;

-- sp_Tests_StartRun @TestRunId: the run's clock starts (RunningSince) and a waiting or paused run is in progress.
CREATE OR REPLACE FUNCTION dbo.sp_Tests_StartRun(p_TestRunId integer) RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.testruns
     SET runningsince = dbo.getdate(),
         statuscode = CASE WHEN statuscode IN ('Awaiting Run', 'Paused') THEN 'In Progress' ELSE statuscode END
   WHERE testrunid = p_TestRunId;
END $$;

-- sp_Tests_StopRun @TestRunId: the run's clock stops; the time since it started is added to its run time.
CREATE OR REPLACE FUNCTION dbo.sp_Tests_StopRun(p_TestRunId integer) RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.testruns
     SET runtime = COALESCE(runtime, 0) + CASE WHEN runningsince IS NOT NULL AND runningsince <= dbo.getdate()
                   THEN extract(epoch FROM dbo.getdate() - runningsince)::integer ELSE 0 END,
         runningsince = NULL
   WHERE testrunid = p_TestRunId;
END $$;

-- sp_Tests_ResetTime @TestRunId: the run's time starts again from zero (from now, if its clock is running).
CREATE OR REPLACE FUNCTION dbo.sp_Tests_ResetTime(p_TestRunId integer) RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.testruns
     SET runtime = 0,
         runningsince = CASE WHEN runningsince IS NOT NULL THEN dbo.getdate() END
   WHERE testrunid = p_TestRunId;
END $$;

-- sp_UpdateHostActivity @HostId, @ActivityStatus: when a test host was last heard from and what it said.
CREATE OR REPLACE FUNCTION dbo.sp_UpdateHostActivity(p_HostId integer, p_ActivityStatus text) RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.testhosts SET lastactivitydate = dbo.getdate(), lastactivitystatus = p_ActivityStatus WHERE id = p_HostId;
END $$;

-- sp_Add_TestRuns: a new run ("Awaiting Run", started now) of one test (@TestId) or of the active items of a test set,
-- with an item per test and a result per step; retval gets the new TestRunId.
CREATE OR REPLACE FUNCTION dbo.sp_Add_TestRuns(p_TestSetId integer, p_TestConfigId integer, p_ReleaseId integer,
  p_ProjId integer, p_RunByUserId integer, p_TestId integer, p_RunByHostId integer, p_ScheduleId integer,
  p_RunningSince timestamp, INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
DECLARE
  v_item record;
  v_itemid integer;
  v_seq integer := 0;
BEGIN
  IF COALESCE(p_TestId, 0) = 0 AND NOT EXISTS (SELECT 1 FROM dbo.testsets WHERE testsetid = p_TestSetId) THEN
    RAISE EXCEPTION 'sp_Add_TestRuns: a test or an existing test set is required';
  END IF;
  IF COALESCE(p_TestId, 0) <> 0 AND NOT EXISTS (SELECT 1 FROM dbo.tests WHERE testid = p_TestId) THEN
    RAISE EXCEPTION 'Invalid test ID (''%''), please try again.', p_TestId;
  END IF;
  INSERT INTO dbo.testruns (testsetid, testconfigid, releaseid, projid, runbyuserid, issequential, statuscode,
         executiontype, datestarted, runbyhostid, scheduleid, runningsince, nbrtests, nbrpassed, nbrfailed, nbrblocked,
         nbrskipped, nbrnotapplicable, nbrawaitingrun, runtime)
  SELECT CASE WHEN COALESCE(p_TestId, 0) = 0 THEN p_TestSetId END, NULLIF(p_TestConfigId, 0), NULLIF(p_ReleaseId, 0),
         p_ProjId, p_RunByUserId, COALESCE(s.issequential, 'N'), 'Awaiting Run',
         COALESCE(CASE WHEN COALESCE(p_TestId, 0) = 0 THEN s.executiontype ELSE t.executiontype END, ''), dbo.getdate(),
         NULLIF(p_RunByHostId, 0), NULLIF(p_ScheduleId, 0), p_RunningSince, 0, 0, 0, 0, 0, 0, 0, 0
    FROM (SELECT 1) one
    LEFT JOIN dbo.testsets s ON s.testsetid = p_TestSetId AND COALESCE(p_TestId, 0) = 0
    LEFT JOIN dbo.tests t ON t.testid = p_TestId
  RETURNING testrunid INTO p_retval;
  FOR v_item IN
    SELECT t.testid, t.version, COALESCE(i.isstoppedonfail, 'N') AS isstoppedonfail, i.assigneeuserid,
           COALESCE(NULLIF(p_RunByHostId, 0), i.defaulthostid, t.defaulthostid) AS hostid,
           t.custom1, t.custom2, t.custom3, t.custom4, t.custom5, t.custom6, t.custom7, t.custom8, t.custom9, t.custom10
      FROM dbo.tests t
      LEFT JOIN dbo.testsetitems i ON i.testid = t.testid AND i.testsetid = p_TestSetId AND COALESCE(p_TestId, 0) = 0
     WHERE (COALESCE(p_TestId, 0) <> 0 AND t.testid = p_TestId)
        OR (COALESCE(p_TestId, 0) = 0 AND i.testsetitemid IS NOT NULL AND i.isactive = 'Y' AND t.isactive = 'Y')
     ORDER BY i.seq, t.testid
  LOOP
    v_seq := v_seq + 1;
    INSERT INTO dbo.testrunitems (testrunid, seq, isstoppedonfail, statuscode, testid, version, runbyuserid, runbyhostid,
           custom1, custom2, custom3, custom4, custom5, custom6, custom7, custom8, custom9, custom10)
    VALUES (p_retval, v_seq, v_item.isstoppedonfail, 'Awaiting Run', v_item.testid, v_item.version,
            CASE WHEN v_item.hostid IS NULL THEN v_item.assigneeuserid END, v_item.hostid,
            v_item.custom1, v_item.custom2, v_item.custom3, v_item.custom4, v_item.custom5, v_item.custom6,
            v_item.custom7, v_item.custom8, v_item.custom9, v_item.custom10)
    RETURNING testrunitemid INTO v_itemid;
    INSERT INTO dbo.testrunresults (testrunitemid, seq, isstoppedonfail, statuscode, step, expectedresult, teststepid, stepcriteria)
    SELECT v_itemid, row_number() OVER (ORDER BY s.seq, s.teststepid), s.isstoppedonfail, 'Awaiting Run', s.step,
           s.expectedresult, s.teststepid, s.stepcriteria
      FROM dbo.teststeps s WHERE s.testid = v_item.testid;
  END LOOP;
  UPDATE dbo.testruns SET nbrtests = v_seq, nbrawaitingrun = v_seq WHERE testrunid = p_retval;
END $$;

-- sp_CopyTestSteps @FromTest, @ToTest, @UpdateUserId: the steps of one test copied onto another (a cloned test).
CREATE OR REPLACE FUNCTION dbo.sp_CopyTestSteps(p_FromTest integer, p_ToTest integer, p_UpdateUserId integer) RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.teststeps (testid, title, seq, isstoppedonfail, step, expectedresult, datecreated, dateupdated,
         createuserid, updateuserid, projectid, scriptsourceid, calltotestid, calltotesttitle, stepcriteria,
         formatversion, calltotestparams)
  SELECT p_ToTest, s.title, s.seq, s.isstoppedonfail, s.step, s.expectedresult, dbo.getdate(), dbo.getdate(),
         p_UpdateUserId, p_UpdateUserId, t.projid, s.scriptsourceid, s.calltotestid, s.calltotesttitle, s.stepcriteria,
         s.formatversion, s.calltotestparams
    FROM dbo.teststeps s JOIN dbo.tests t ON t.testid = p_ToTest
   WHERE s.testid = p_FromTest
   ORDER BY s.seq, s.teststepid;
END $$;

-- sp_CopyTestAutomations @FromTest, @ToTest, @UpdateUserId: the automations of one test copied onto another.
CREATE OR REPLACE FUNCTION dbo.sp_CopyTestAutomations(p_FromTest integer, p_ToTest integer, p_UpdateUserId integer)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.testautomations (agent, isactive, testid, attachmentid, entrypoint, title, timeout, dateupdated,
         datecreated, createuserid, updateuserid, startclass, usemaven, testfixture, runinplace, testsuite, testcase,
         reporttype, customargs, formatversion)
  SELECT a.agent, a.isactive, p_ToTest, a.attachmentid, a.entrypoint, a.title, a.timeout, dbo.getdate(), dbo.getdate(),
         p_UpdateUserId, p_UpdateUserId, a.startclass, a.usemaven, a.testfixture, a.runinplace, a.testsuite, a.testcase,
         a.reporttype, a.customargs, a.formatversion
    FROM dbo.testautomations a
   WHERE a.testid = p_FromTest AND EXISTS (SELECT 1 FROM dbo.tests WHERE testid = p_ToTest)
   ORDER BY a.id;
END $$;

-- sp_CopyTokenFile @OldTestId, @NewTestId: the token values (data-driven iterations) of one test copied onto another.
CREATE OR REPLACE FUNCTION dbo.sp_CopyTokenFile(p_OldTestId integer, p_NewTestId integer) RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  IF NOT EXISTS (SELECT 1 FROM dbo.tests WHERE testid = p_NewTestId) THEN
    RETURN;
  END IF;
  INSERT INTO dbo.tokens (seq, testid, tokenvalue, tokenname)
  SELECT k.seq, p_NewTestId, k.tokenvalue, k.tokenname FROM dbo.tokens k WHERE k.testid = p_OldTestId ORDER BY k.tokenid;
  UPDATE dbo.tests n SET tokenfiletitle = o.tokenfiletitle, iterationcnt = o.iterationcnt
    FROM dbo.tests o WHERE o.testid = p_OldTestId AND n.testid = p_NewTestId;
END $$;

-- sp_CopyTestSetItems @FromTestSet, @ToTestSet, @UpdateUserId: the items of one test set copied onto another.
CREATE OR REPLACE FUNCTION dbo.sp_CopyTestSetItems(p_FromTestSet integer, p_ToTestSet integer, p_UpdateUserId integer)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.testsetitems (testsetid, testid, seq, isactive, isstoppedonfail, datecreated, dateupdated,
         createuserid, updateuserid, assigneeuserid, defaulthostid, testsetitemparams)
  SELECT p_ToTestSet, i.testid, i.seq, i.isactive, i.isstoppedonfail, dbo.getdate(), dbo.getdate(), p_UpdateUserId,
         p_UpdateUserId, i.assigneeuserid, i.defaulthostid, i.testsetitemparams
    FROM dbo.testsetitems i
   WHERE i.testsetid = p_FromTestSet AND EXISTS (SELECT 1 FROM dbo.testsets WHERE testsetid = p_ToTestSet)
   ORDER BY i.seq, i.testsetitemid;
END $$;

-- sp_ExploratoryTests_StartRun / _StopRun / _ResetTime @TestId: the clock of an exploratory session, as for runs.
CREATE OR REPLACE FUNCTION dbo.sp_ExploratoryTests_StartRun(p_TestId integer) RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.exploratorytests SET runningsince = dbo.getdate() WHERE id = p_TestId;
END $$;

CREATE OR REPLACE FUNCTION dbo.sp_ExploratoryTests_StopRun(p_TestId integer) RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.exploratorytests
     SET runtime = COALESCE(runtime, 0) + CASE WHEN runningsince IS NOT NULL AND runningsince <= dbo.getdate()
                   THEN extract(epoch FROM dbo.getdate() - runningsince)::integer ELSE 0 END,
         runningsince = NULL
   WHERE id = p_TestId;
END $$;

CREATE OR REPLACE FUNCTION dbo.sp_ExploratoryTests_ResetTime(p_TestId integer) RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.exploratorytests
     SET runtime = 0, runningsince = CASE WHEN runningsince IS NOT NULL THEN dbo.getdate() END
   WHERE id = p_TestId;
END $$;

-- sp_UpdateEntity @EntityCode, @FKId, @UserId: marks an item as changed by the user now (ZALNETIA.Core CustomSQLRepository
-- UpdateEntity: a test set when its items change, both ends of a link). The code is the name of the EntityCode value,
-- under any of its aliases.
CREATE OR REPLACE FUNCTION dbo.sp_UpdateEntity(p_EntityCode text, p_FKId integer, p_UserId integer) RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
  v_table text; v_key text;
BEGIN
  SELECT t, k INTO v_table, v_key FROM (VALUES
    ('bugs', 'bugid', ARRAY['Bugs', 'DEFECTS', 'Entity_Issue', 'Defect']),
    ('tests', 'testid', ARRAY['Tests', 'Test', 'TestLibrary']),
    ('testsets', 'testsetid', ARRAY['TestSets', 'TestSet', 'TestPass', 'ELSTest']),
    ('functionalspecs', 'functspecid', ARRAY['FunctionalSpecs', 'Requirement']),
    ('releases', 'id', ARRAY['Releases', 'Release'])) AS e(t, k, codes)
   WHERE p_EntityCode = ANY (codes);
  IF v_table IS NULL THEN
    RETURN;
  END IF;
  EXECUTE format('UPDATE dbo.%I SET dateupdated = now(), updateuserid = COALESCE($1, updateuserid) WHERE %I = $2', v_table, v_key)
    USING p_UserId, p_FKId;
END $$;
