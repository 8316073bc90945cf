-- Stored procedures that the batch jobs (048, run by 002 ConsoleRunner / 067 SoltaVo through 031 JobBootstrapper) call,
-- as functions (see 000_schema.sql for the calling convention). Each is written from what its wrapper in
-- 034 Repository/StoredProcedures sends and what its callers expect back.

-- sp_DeleteEmailBatchesOld @Month: 048 DeleteOldEmailBatchesJob through 034 EmailBatchRepository.DeleteOldEmailBatches
-- ("batches older than oldestThanInMonths are deleted", default 6). Removes the batches created more than @Month months
-- ago together with their send log rows; a NULL @Month deletes nothing.
CREATE OR REPLACE FUNCTION dbo.sp_DeleteEmailBatchesOld(p_Month integer) RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  IF p_Month IS NULL THEN
    RETURN;
  END IF;
  DELETE FROM dbo.emailbatchlogs l
   USING dbo.emailbatches b
   WHERE l.emailbatchid = b.emailbatchid
     AND b.datecreated < dbo.dateadd('month', -p_Month, dbo.getdate());
  DELETE FROM dbo.emailbatches
   WHERE datecreated < dbo.dateadd('month', -p_Month, dbo.getdate());
END $$;
