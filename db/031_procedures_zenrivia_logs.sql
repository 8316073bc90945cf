-- Stored procedures of the product's logs that the zenriVia service's classic objects (lormeTro.DbLogs, lormeTro.PerfLogs)
-- and the other programs' wrappers (ZALNETIA.Core Repository/StoredProcedures SpAddDbLogs, SpAddPerfLogs; lorleRia DBManager) call, as
-- functions (see 000_schema.sql for the calling convention).

-- sp_Add_DbLogs @UserId, @AppCode, @ProjId, @SeverityCode, @ErrSource, @ErrNumber, @Description[, @Version]: one entry of
-- the error log; a missing user, project or number is 0.
CREATE OR REPLACE FUNCTION dbo.sp_Add_DbLogs(p_UserId integer, p_AppCode text, p_ProjId integer, p_SeverityCode text,
  p_ErrSource text, p_ErrNumber integer, p_Description text, p_Version text DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
  INSERT INTO dbo.dblogs (userid, appcode, projid, severitycode, errsource, errnumber, description, version, datecreated)
  VALUES (COALESCE(p_UserId, 0), p_AppCode, COALESCE(p_ProjId, 0), p_SeverityCode, p_ErrSource, COALESCE(p_ErrNumber, 0),
          p_Description, p_Version, dbo.getdate());
$$;

-- sp_Add_PerfLogs @UserId, @AppCode, @ProjId, @Task, @ResponseInSecs: one timing of a task; a single timing is its own
-- total and average.
CREATE OR REPLACE FUNCTION dbo.sp_Add_PerfLogs(p_UserId integer, p_AppCode text, p_ProjId integer, p_Task text,
  p_ResponseInSecs numeric)
RETURNS void LANGUAGE sql AS $$
  INSERT INTO dbo.perflogs (updateuserid, appcode, projid, task, totresponseinsecs, avgresponseinsecs, datecreated)
  VALUES (COALESCE(p_UserId, 0), p_AppCode, COALESCE(p_ProjId, 0), p_Task, COALESCE(p_ResponseInSecs, 0),
          COALESCE(p_ResponseInSecs, 0), dbo.getdate());
$$;
