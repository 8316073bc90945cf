-- PreferenceRepository (ZALNETIA.Core) removes preferences by id through its one model, View_Preferences (the Lorbevel settings
-- manager's RemoveSetting/RemoveSettingsByPrefix). A SQL Server view over one base table takes such a DELETE; the
-- view of 050 joins the persons for UserName, so the delete is handed to dbo.preferences here.
CREATE OR REPLACE FUNCTION dbo.tr_view_preferences_delete() RETURNS trigger
LANGUAGE plpgsql AS $$
BEGIN
  DELETE FROM dbo.preferences WHERE preferenceid = OLD.preferenceid;
  RETURN OLD;
END $$;

DROP TRIGGER IF EXISTS tr_view_preferences_delete ON dbo.view_preferences;
CREATE TRIGGER tr_view_preferences_delete INSTEAD OF DELETE ON dbo.view_preferences
  FOR EACH ROW EXECUTE FUNCTION dbo.tr_view_preferences_delete();
