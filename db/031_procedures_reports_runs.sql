-- A new project gets the run-manager report's grid ("TestRunsAdHoc", the defaults of project 0): the report engine
-- reads a run report's columns from the project's copy, and no call of the report's save or run makes that copy (the
-- other ad-hoc reports get theirs when they are run, MetadataManager.GetAdHocEntityProjectFields).
CREATE OR REPLACE FUNCTION dbo.tr_projects_testrunsadhoc_grids() RETURNS trigger
LANGUAGE plpgsql AS $$
BEGIN
  PERFORM dbo.sp_Create_ProjectGrids(0, NEW.projid, 'TestRunsAdHoc');
  RETURN NEW;
END $$;

DROP TRIGGER IF EXISTS tr_projects_testrunsadhoc_grids ON dbo.projects;
CREATE TRIGGER tr_projects_testrunsadhoc_grids AFTER INSERT ON dbo.projects
  FOR EACH ROW EXECUTE FUNCTION dbo.tr_projects_testrunsadhoc_grids();
