-- Stored procedures that the batch jobs (BatchJobs, run by ConsoleRunner / SoltaVo through Bootstrapper.JobBootstrapper) call,
-- as functions (see 000_schema.sql for the calling convention). Each is written from what its wrapper in
-- ZALNETIA.Core Repository/StoredProcedures sends and what its callers expect back.

-- sp_DeleteEmailBatchesOld @Month: BatchJobs DeleteOldEmailBatchesJob through ZALNETIA.Core EmailBatchRepository.DeleteOldEmailBatches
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
