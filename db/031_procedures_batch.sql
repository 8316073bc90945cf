-- Stored procedures that the batch jobs (048, run by 002 ConsoleRunner / 067 SoltaVo through 031 JobBootstrapper) call,
-- as functions (see 000_schema.sql for the calling convention). Each is written from what its wrapper in 034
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
CREATE OR REPLACE FUNCTION dbo.sp_ProcessDuplicatedEmailBatches(p_BatchId integer, p_EmailSubject text,
  p_SendToFilterSql text, p_NbrRecipients integer) RETURNS void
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
END $$;
