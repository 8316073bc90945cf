-- Procedures of defects, requirements, releases and tasks and of the rights their services check, as functions (see
-- 000_schema.sql for the calling convention), each written from what its wrapper (ZALNETIA.Core Repository/StoredProcedures)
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

-- sp_GetOrCreate_Folder: the id of the folder of that entity code in the project whose full name (parent names and its
-- own, joined by '/') is p_FullFolderName; the folders of the path that are missing are added on the way.
CREATE OR REPLACE FUNCTION dbo.sp_GetOrCreate_Folder(p_ProjId integer, p_FullFolderName text, p_EntityCode text,
  p_UpdateUserId integer, INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
DECLARE
  v_name text;
  v_path text := NULL;
  v_id integer;
BEGIN
  p_retval := 0;
  FOREACH v_name IN ARRAY string_to_array(trim(both '/' from COALESCE(p_FullFolderName, '')), '/') LOOP
    SELECT f.folderid INTO v_id FROM dbo.folders f
     WHERE f.projid = p_ProjId AND f.entitycode = p_EntityCode AND f.foldername = v_name AND COALESCE(f.parentid, 0) = p_retval
     ORDER BY f.folderid LIMIT 1;
    IF v_id IS NULL THEN
      INSERT INTO dbo.folders (projid, foldername, entitycode, ispublic, datecreated, dateupdated, updateuserid, owneruserid,
                               deptid, parentname, isactive, isversion, parentid)
      SELECT p_ProjId, v_name, p_EntityCode, 'N', dbo.getdate(), dbo.getdate(), p_UpdateUserId, p_UpdateUserId,
             p.deptid, v_path, 'Y', 'N', p_retval
        FROM dbo.projects p WHERE p.projid = p_ProjId
      RETURNING folderid INTO v_id;
    END IF;
    p_retval := COALESCE(v_id, 0);
    v_path := CASE WHEN v_path IS NULL THEN v_name ELSE v_path || '/' || v_name END;
    v_id := NULL;
  END LOOP;
END $$;
