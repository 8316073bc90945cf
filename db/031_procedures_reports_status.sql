-- Procedures of the time-in-status report: the report engine computes the items' TimeInStatusDurations again before it
-- reads them (ReportDataProvider.LoadTimeInStatus through TimeInStatusDurationRepository).

-- sp_UpdateTimeInStatusByEntityId: the periods an item spent in each status, from its status history. Defects
-- (EntityType 0; the engine sends -1 for every other kind, which names no item list and gets no periods): the status
-- the defect was added with from its creation, then each status that its "Updated <Status caption>" audits (the
-- caption of StatusCode in the defects' default grid, as WriteAudit titles a field change) set from that change on;
-- a period ends where the next begins, the current status has no end.
CREATE OR REPLACE FUNCTION dbo.sp_UpdateTimeInStatusByEntityId(p_ProjId integer, p_EntityType integer, p_EntityId integer)
RETURNS void LANGUAGE sql AS $$
  DELETE FROM dbo.timeinstatusdurations WHERE projid = p_ProjId AND entitytype = p_EntityType AND entityid = p_EntityId;
  WITH changes AS (
    SELECT a.datecreated, a.oldvalue, a.newvalue
    FROM dbo.audits a
    WHERE a.entitycode = 'Bugs' AND a.fkid = p_EntityId AND a.projid = p_ProjId
      AND a.title = 'Updated ' || (SELECT g.colcaption FROM dbo.grids g
                                   WHERE g.formname = 'Bugs' AND g.colname = 'StatusCode' AND g.projid = 0 AND g.userid = 0
                                   LIMIT 1)
  ), periods AS (
    SELECT b.datecreated AS datestart,
           COALESCE((SELECT c.oldvalue FROM changes c ORDER BY c.datecreated LIMIT 1), b.statuscode) AS statuscode
    FROM dbo.bugs b
    WHERE p_EntityType = 0 AND b.bugid = p_EntityId AND b.projectid = p_ProjId
    UNION ALL
    SELECT c.datecreated, c.newvalue FROM changes c WHERE p_EntityType = 0
  )
  INSERT INTO dbo.timeinstatusdurations (id, entitytype, entityid, statuscode, datestart, dateend, projid)
  SELECT gen_random_uuid(), p_EntityType, p_EntityId, p.statuscode, p.datestart,
         lead(p.datestart) OVER (ORDER BY p.datestart), p_ProjId
  FROM periods p;
$$;

-- sp_UpdateTimeInStatusByIds: the same for each item of a comma-separated id list ("4,9,12").
CREATE OR REPLACE FUNCTION dbo.sp_UpdateTimeInStatusByIds(p_ProjId integer, p_EntityType integer, p_Ids text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
  PERFORM dbo.sp_UpdateTimeInStatusByEntityId(p_ProjId, p_EntityType, i::integer)
  FROM unnest(string_to_array(p_Ids, ',')) AS i;
END $$;
