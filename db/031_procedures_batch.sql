-- Stored procedures that the batch jobs (BatchJobs, run by ConsoleRunner / SoltaVo through Bootstrapper.JobBootstrapper) call,
-- as functions (see 000_schema.sql for the calling convention). Each is written from what its wrapper in ZALNETIA.Core
-- Repository/StoredProcedures sends and what its callers expect back.

-- sp_RemoveOldDbLogs / sp_RemoveOldEmailBatches / sp_RemoveOldStatsDaily @OlderThanInDays, @RowsToDelete,
-- @RowsAffected OUTPUT (RemoveOldDataJob through OldDbLogsRemover, OldEmailBatchesRemover, OldStatsDailyRemover): delete
-- at most @RowsToDelete of the rows created @OlderThanInDays days ago and earlier, oldest first; @RowsAffected is the
-- number deleted, so the caller repeats until it is 0. A NULL age or count deletes nothing.
CREATE OR REPLACE FUNCTION dbo.sp_RemoveOldDbLogs(p_OlderThanInDays integer, p_RowsToDelete integer,
  INOUT p_RowsAffected integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  DELETE FROM dbo.dblogs
   WHERE dblogid IN (SELECT l.dblogid FROM dbo.dblogs l
                      WHERE l.datecreated < dbo.dateadd('day', -p_OlderThanInDays, dbo.getdate())
                      ORDER BY l.datecreated, l.dblogid
                      LIMIT GREATEST(COALESCE(p_RowsToDelete, 0), 0));
  GET DIAGNOSTICS p_RowsAffected = ROW_COUNT;
END $$;

-- E-mail batches go with their send log rows (as sp_DeleteEmailBatchesOld does).
CREATE OR REPLACE FUNCTION dbo.sp_RemoveOldEmailBatches(p_OlderThanInDays integer, p_RowsToDelete integer,
  INOUT p_RowsAffected integer DEFAULT 0)
LANGUAGE plpgsql AS $$
DECLARE
  v_ids integer[];
BEGIN
  SELECT array_agg(b.emailbatchid) INTO v_ids
    FROM (SELECT emailbatchid FROM dbo.emailbatches
           WHERE datecreated < dbo.dateadd('day', -p_OlderThanInDays, dbo.getdate())
           ORDER BY datecreated, emailbatchid
           LIMIT GREATEST(COALESCE(p_RowsToDelete, 0), 0)) b;
  DELETE FROM dbo.emailbatchlogs WHERE emailbatchid = ANY (v_ids);
  DELETE FROM dbo.emailbatches WHERE emailbatchid = ANY (v_ids);
  GET DIAGNOSTICS p_RowsAffected = ROW_COUNT;
END $$;

-- Daily statistics carry their day as StatYYMMDD (yymmdd text, with or without separators); the rows of days before
-- the age go.
CREATE OR REPLACE FUNCTION dbo.sp_RemoveOldStatsDaily(p_OlderThanInDays integer, p_RowsToDelete integer,
  INOUT p_RowsAffected integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  DELETE FROM dbo.statsdaily
   WHERE statid IN (SELECT s.statid FROM dbo.statsdaily s
                     WHERE to_date(regexp_replace(s.statyymmdd, '[^0-9]', '', 'g'), 'YYMMDD')
                           < dbo.dateadd('day', -p_OlderThanInDays, dbo.getdate())
                     ORDER BY s.statyymmdd, s.statid
                     LIMIT GREATEST(COALESCE(p_RowsToDelete, 0), 0));
  GET DIAGNOSTICS p_RowsAffected = ROW_COUNT;
END $$;

-- sp_ProcessDuplicatedEmailBatches @BatchId, @EmailSubject, @SendToFilterSql, @NbrRecipients (SendEmailBatchesJob
-- through AlertSender, after it sent the newest alert batch of a subject and recipient filter): the older alert batches
-- still awaiting send with the same subject and filter (matched without case, as the sender groups them) were covered
-- by that sending, so they take its outcome: status, recipients, number sent and date.
-- retval: the number of batches settled.
DROP FUNCTION IF EXISTS dbo.sp_ProcessDuplicatedEmailBatches(integer, text, text, integer);
CREATE OR REPLACE FUNCTION dbo.sp_ProcessDuplicatedEmailBatches(p_BatchId integer, p_EmailSubject text,
  p_SendToFilterSql text, p_NbrRecipients integer, INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.emailbatches d
     SET statuscode = s.statuscode, emailsentto = s.emailsentto, nbrrecipients = COALESCE(p_NbrRecipients, 0),
         datesent = COALESCE(s.datesent, dbo.getdate()), dateupdated = dbo.getdate()
    FROM dbo.emailbatches s
   WHERE s.emailbatchid = p_BatchId
     AND d.emailbatchid <> p_BatchId
     AND d.emailtype = 'Alert'
     AND d.statuscode = 'Awaiting Send'
     AND upper(d.emailsubject) = upper(p_EmailSubject)
     AND upper(d.sendtofiltersql) = upper(p_SendToFilterSql);
  GET DIAGNOSTICS p_retval = ROW_COUNT;
END $$;

-- The daily / weekly summary of DailyWeeklySummaryReportsJob (ZALNETIA.Core DailySummaryRepository, ActiveDefectsByUserRepository):
-- for a person, the active projects of the departments the person belongs to that subscribe to @AppCode. The three
-- summaries count the items of each project by status (Indicator "<items> by Status", Statistic the status, NbrRecs
-- the count) as DailySummary rows, ordered by project and indicator as the report groups them.
CREATE OR REPLACE FUNCTION dbo.batch_summaryprojects(p_UserId integer, p_AppCode text)
RETURNS TABLE (projid integer, projname text)
LANGUAGE sql STABLE AS $$
  SELECT DISTINCT p.projid, p.projname
    FROM dbo.persondepts pd
    JOIN dbo.deptapps da ON da.deptid = pd.deptid AND da.appcode = p_AppCode
    JOIN dbo.projects p ON p.deptid = pd.deptid AND p.isactive = 'Y'
   WHERE pd.userid = p_UserId;
$$;

CREATE OR REPLACE FUNCTION dbo.sp_Get_agDailySummaryDefects(p_UserId integer, p_AppCode text)
RETURNS TABLE (UserId integer, ProjId integer, ProjName text, Indicator text, Statistic text, NbrRecs integer)
LANGUAGE sql STABLE AS $$
  SELECT p_UserId, p.projid, p.projname, 'Defects by Status', COALESCE(b.statuscode, ''), count(*)::integer
    FROM dbo.batch_summaryprojects(p_UserId, p_AppCode) p
    JOIN dbo.bugs b ON b.projectid = p.projid
   GROUP BY p.projid, p.projname, b.statuscode
   ORDER BY p.projname, p.projid, 4, 5;
$$;

CREATE OR REPLACE FUNCTION dbo.sp_Get_agDailySummaryFunctionalSpecs(p_UserId integer, p_AppCode text)
RETURNS TABLE (UserId integer, ProjId integer, ProjName text, Indicator text, Statistic text, NbrRecs integer)
LANGUAGE sql STABLE AS $$
  SELECT p_UserId, p.projid, p.projname, 'Functional Specs by Status', COALESCE(f.statuscode, ''), count(*)::integer
    FROM dbo.batch_summaryprojects(p_UserId, p_AppCode) p
    JOIN dbo.functionalspecs f ON f.projid = p.projid
   GROUP BY p.projid, p.projname, f.statuscode
   ORDER BY p.projname, p.projid, 4, 5;
$$;

CREATE OR REPLACE FUNCTION dbo.sp_Get_agDailySummaryTestCases(p_UserId integer, p_AppCode text)
RETURNS TABLE (UserId integer, ProjId integer, ProjName text, Indicator text, Statistic text, NbrRecs integer)
LANGUAGE sql STABLE AS $$
  SELECT p_UserId, p.projid, p.projname, 'Test Cases by Status', COALESCE(t.statuscode, ''), count(*)::integer
    FROM dbo.batch_summaryprojects(p_UserId, p_AppCode) p
    JOIN dbo.tests t ON t.projid = p.projid
   GROUP BY p.projid, p.projname, t.statuscode
   ORDER BY p.projname, p.projid, 4, 5;
$$;

-- sp_Get_agActiveDefectsByUserId: the defects of those projects assigned to the person that are not closed, oldest first.
CREATE OR REPLACE FUNCTION dbo.sp_Get_agActiveDefectsByUserId(p_UserId integer, p_AppCode text)
RETURNS TABLE (UserId integer, ProjId integer, ProjName text, BugId integer, Title text, SeverityCode text,
               PriorityCode text, DateOpened timestamp)
LANGUAGE sql STABLE AS $$
  SELECT p_UserId, p.projid, p.projname, b.bugid, b.title, b.severitycode, b.prioritycode, b.dateopened
    FROM dbo.batch_summaryprojects(p_UserId, p_AppCode) p
    JOIN dbo.bugs b ON b.projectid = p.projid
   WHERE b.assigneeuserid = p_UserId
     AND COALESCE(b.statuscode, '') <> 'Closed'
   ORDER BY p.projname, p.projid, b.dateopened, b.bugid;
$$;

-- sp_Add_Alerts (ZALNETIA.Core AlertRepository.Add; the summary reports and alert e-mails are sent to the people who subscribed
-- this way): a person's subscription to an alert of an application in a department and project ('Y'/'N' flags as the
-- repository sends them); retval = AlertId.
CREATE OR REPLACE FUNCTION dbo.sp_Add_Alerts(p_AppCode text, p_UserId integer, p_Title text, p_Description text,
  p_IsEmail text, p_IsInbox text, p_IsFax text, p_EntityCode text, p_EventRule text, p_UpdateUserId integer,
  p_ColName text, p_OnUpdateValue text, p_AlertMessage text, p_ListTypeCode text, p_DeptId integer, p_ProjId integer,
  INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  IF p_UserId IS NULL OR p_DeptId IS NULL THEN
    RAISE EXCEPTION 'sp_Add_Alerts: UserId and DeptId are required';
  END IF;
  INSERT INTO dbo.alerts (appcode, userid, title, description, isemail, isinbox, isfax, entitycode, eventrule, updateuserid,
                          datecreated, dateupdated, colname, onupdatevalue, alertmessage, listtypecode, deptid, projid)
  VALUES (p_AppCode, p_UserId, p_Title, p_Description, COALESCE(p_IsEmail, 'N'), COALESCE(p_IsInbox, 'N'),
          COALESCE(p_IsFax, 'N'), p_EntityCode, p_EventRule, COALESCE(p_UpdateUserId, 0), dbo.getdate(), dbo.getdate(),
          p_ColName, p_OnUpdateValue, p_AlertMessage, p_ListTypeCode, p_DeptId, COALESCE(p_ProjId, 0))
  RETURNING alertid INTO p_retval;
END $$;

-- A defect deleted (DefectManager.Delete through the REST, SOAP or internal API) moves to BugsDeleted with a history
-- row of its deletion (old value its id, no new value), as the deleted-items managers and RemoveDeletedItems read it:
-- the job purges the BugsDeleted rows whose deletion is older than the months given.
CREATE OR REPLACE FUNCTION dbo.tr_bugs_delete() RETURNS trigger
LANGUAGE plpgsql AS $$
BEGIN
  -- BugsDeleted requires what Bugs may leave empty: numbers 0, dates SQL Server's zero date, a new action id.
  INSERT INTO dbo.bugsdeleted SELECT (jsonb_populate_record(NULL::dbo.bugsdeleted, jsonb_build_object(
      'assigneeuserid', 0, 'createuserid', 0, 'owneruserid', 0, 'testcaseid', 0, 'folderid', 0, 'pctcomplete', 0,
      'updateuserid', 0, 'eststart', '1900-01-01', 'estfinish', '1900-01-01', 'actstart', '1900-01-01',
      'actfinish', '1900-01-01', 'dateopened', '1900-01-01', 'dateresolved', '1900-01-01', 'dateclosed', '1900-01-01',
      'dateupdated', dbo.getdate(), 'datecreated', dbo.getdate(), 'actionid', gen_random_uuid())
      || jsonb_strip_nulls(to_jsonb(OLD)))).*
    ON CONFLICT DO NOTHING;
  INSERT INTO dbo.audits (auditid, fkid, entitycode, projid, title, oldvalue, newvalue, updateuserid, datecreated)
    VALUES (gen_random_uuid(), OLD.bugid, 'Bugs', OLD.projectid, 'Deleted', OLD.bugid::text, NULL, OLD.updateuserid, dbo.getdate());
  RETURN OLD;
END $$;

DROP TRIGGER IF EXISTS tr_bugs_delete ON dbo.bugs;
CREATE TRIGGER tr_bugs_delete AFTER DELETE ON dbo.bugs FOR EACH ROW EXECUTE FUNCTION dbo.tr_bugs_delete();

-- UsageStatisticsToMarketo (ZALNETIA.Core MarketoRepository): the leads are the departments subscribing since @SubStartFrom, by the
-- e-mail of their payer; unfinished ones (no end of subscription, or one still ahead) unless "WithFinished". Trial
-- activation is the beginning of the subscription, usage the logins into the department, both within [@Start, @End).
CREATE OR REPLACE FUNCTION dbo.batch_marketoleads(p_SubStartFrom timestamp, p_WithFinished boolean)
RETURNS TABLE (deptid integer, email text, datesubbegin timestamp)
LANGUAGE sql STABLE AS $$
  SELECT da.deptid, pe.email, da.datesubbegin
    FROM dbo.deptapps da
    JOIN dbo.persons pe ON pe.userid = da.payeruserid
   WHERE da.datesubbegin >= p_SubStartFrom AND COALESCE(pe.email, '') <> ''
     AND (p_WithFinished OR da.datesubend IS NULL OR da.datesubend > now());
$$;

CREATE OR REPLACE FUNCTION dbo.batch_marketousage(p_SubStartFrom timestamp, p_Start timestamp, p_End timestamp, p_WithFinished boolean)
RETURNS TABLE (Email text, RecentUsageCount integer)
LANGUAGE sql STABLE AS $$
  SELECT l.email, count(*)::integer
    FROM dbo.batch_marketoleads(p_SubStartFrom, p_WithFinished) l
    JOIN dbo.personlogins pl ON pl.deptid = l.deptid AND pl.datelogin >= p_Start AND pl.datelogin < p_End
   GROUP BY l.email;
$$;

CREATE OR REPLACE FUNCTION dbo.sp_Marketo_GetLeads(p_SubStartFrom timestamp)
RETURNS TABLE (Email text) LANGUAGE sql STABLE AS $$
  SELECT DISTINCT email FROM dbo.batch_marketoleads(p_SubStartFrom, false);
$$;

CREATE OR REPLACE FUNCTION dbo.sp_Marketo_GetLeadsWithFinished(p_SubStartFrom timestamp)
RETURNS TABLE (Email text) LANGUAGE sql STABLE AS $$
  SELECT DISTINCT email FROM dbo.batch_marketoleads(p_SubStartFrom, true);
$$;

CREATE OR REPLACE FUNCTION dbo.sp_Marketo_GetTrialActivationsByPeriod(p_SubStartFrom timestamp, p_Start timestamp, p_End timestamp)
RETURNS TABLE (Email text, TrialActivationDate timestamp) LANGUAGE sql STABLE AS $$
  SELECT email, min(datesubbegin) FROM dbo.batch_marketoleads(p_SubStartFrom, false)
   WHERE datesubbegin >= p_Start AND datesubbegin < p_End GROUP BY email;
$$;

CREATE OR REPLACE FUNCTION dbo.sp_Marketo_GetTrialActivationsByPeriodWithFinished(p_SubStartFrom timestamp, p_Start timestamp, p_End timestamp)
RETURNS TABLE (Email text, TrialActivationDate timestamp) LANGUAGE sql STABLE AS $$
  SELECT email, min(datesubbegin) FROM dbo.batch_marketoleads(p_SubStartFrom, true)
   WHERE datesubbegin >= p_Start AND datesubbegin < p_End GROUP BY email;
$$;

CREATE OR REPLACE FUNCTION dbo.sp_Marketo_GetUsageByPeriod(p_SubStartFrom timestamp, p_Start timestamp, p_End timestamp)
RETURNS TABLE (Email text, RecentUsageCount integer) LANGUAGE sql STABLE AS $$
  SELECT * FROM dbo.batch_marketousage(p_SubStartFrom, p_Start, p_End, false);
$$;

CREATE OR REPLACE FUNCTION dbo.sp_Marketo_GetUsageByPeriodWithFinished(p_SubStartFrom timestamp, p_Start timestamp, p_End timestamp)
RETURNS TABLE (Email text, RecentUsageCount integer) LANGUAGE sql STABLE AS $$
  SELECT * FROM dbo.batch_marketousage(p_SubStartFrom, p_Start, p_End, true);
$$;
