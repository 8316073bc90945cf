-- Procedures of defects, requirements, releases and tasks and of the rights their services check, as functions (see
-- 000_schema.sql for the calling convention), each written from what its wrapper (034 Repository/StoredProcedures)
-- sends and what its callers expect back.

-- sp_GetLastPersonPrivsUpdates @UserId, @ProjId: when the person's rights on the project last changed
-- (CachedMembershipManager reloads the roles it keeps when this is later than the time it loaded them).
CREATE OR REPLACE FUNCTION dbo.sp_GetLastPersonPrivsUpdates(p_UserId integer, p_ProjId integer)
RETURNS timestamp LANGUAGE sql STABLE AS $$
  SELECT max(COALESCE(pp.dateupdated, pp.datecreated))
  FROM dbo.personprivs pp
  WHERE pp.userid = p_UserId AND pp.projid = p_ProjId;
$$;

-- sp_UpdateReleaseStats @Id, @EntityCode (rule UpdateReleaseStats after a release changes, for it and its parent): the
-- release's ReleaseStats row, made again from the items linked to it (traceability links either way) and from its
-- iterations and builds: counts per kind, and the planning of the linked requirements (FS_) and defects (D_).
CREATE OR REPLACE FUNCTION dbo.sp_UpdateReleaseStats(p_Id integer, p_EntityCode text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
  DELETE FROM dbo.releasestats WHERE fkid = p_Id;
  IF NOT EXISTS (SELECT 1 FROM dbo.releases WHERE id = p_Id) THEN
    RETURN;
  END IF;
  WITH linked AS (
    SELECT l.entitycode2 AS code, l.fkid2 AS id FROM dbo.traceabilitylinks l WHERE l.entitycode1 = 'Releases' AND l.fkid1 = p_Id
    UNION
    SELECT l.entitycode1, l.fkid1 FROM dbo.traceabilitylinks l WHERE l.entitycode2 = 'Releases' AND l.fkid2 = p_Id)
  INSERT INTO dbo.releasestats (fkid, nbrprojectplans, nbrprojectplantasks, nbrquicktasks, nbrrequirements, nbrtestsets, nbrtests,
    nbrtestcases, nbrdefects, nbriterations, nbrbuilds, nbrlinkedtests,
    fs_esthrs, fs_acthrs, fs_esthrsremaining, fs_eststart, fs_estfinish, fs_actstart, fs_actfinish,
    d_esthrs, d_acthrs, d_esthrsremaining, d_eststart, d_estfinish, d_actstart, d_actfinish)
  SELECT p_Id,
    (SELECT count(*) FROM linked WHERE code = 'ProjectPlans'),
    (SELECT count(*) FROM linked WHERE code = 'ProjectPlanTasks'),
    (SELECT count(*) FROM linked WHERE code IN ('ProjectTasks', 'Tasks')),
    (SELECT count(*) FROM linked WHERE code IN ('FunctionalSpecs', 'Requirements')),
    (SELECT count(*) FROM linked WHERE code = 'TestSets'),
    (SELECT count(*) FROM linked WHERE code = 'Tests'),
    (SELECT count(*) FROM linked WHERE code = 'TestCases'),
    (SELECT count(*) FROM linked WHERE code IN ('Bugs', 'Defects')),
    (SELECT count(*) FROM dbo.releases c WHERE c.parentid = p_Id AND upper(left(c.releasetype, 1)) = 'I'),
    (SELECT count(*) FROM dbo.releases c WHERE c.parentid = p_Id AND upper(left(c.releasetype, 1)) = 'B'),
    (SELECT count(*) FROM linked WHERE code = 'Tests'),
    fs.esthrs, fs.acthrs, fs.esthrsremaining, fs.eststart, fs.estfinish, fs.actstart, fs.actfinish,
    d.esthrs, d.acthrs, d.esthrsremaining, d.eststart, d.estfinish, d.actstart, d.actfinish
  FROM (SELECT sum(s.esthrs) esthrs, sum(s.acthrs) acthrs, sum(s.esthrsremaining) esthrsremaining, min(s.eststart) eststart,
               max(s.estfinish) estfinish, min(s.actstart) actstart, max(s.actfinish) actfinish
          FROM dbo.functionalspecs s JOIN linked ON linked.code IN ('FunctionalSpecs', 'Requirements') AND linked.id = s.functspecid) fs,
       (SELECT sum(b.esthrs) esthrs, sum(b.acthrs) acthrs, sum(b.esthrsremaining) esthrsremaining, min(b.eststart) eststart,
               max(b.estfinish) estfinish, min(b.actstart) actstart, max(b.actfinish) actfinish
          FROM dbo.bugs b JOIN linked ON linked.code IN ('Bugs', 'Defects') AND linked.id = b.bugid) d;
END $$;
