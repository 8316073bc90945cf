-- Views that the View* DbModels read, where the model shows plainly that the view is its table unchanged: View_X over
-- table X, every column of the model being a column of X under the same name. Views that add names, counts or
-- joined columns are not here: their definitions cannot be read from the code.

-- ViewAutomationHost over TableAutomationHost
CREATE OR REPLACE VIEW dbo.view_automationhosts AS
  SELECT automationhostid, hostname, description, deptid, createuserid, updateuserid, dateupdated, datecreated
  FROM dbo.automationhosts;

-- ViewEmailBackup over TableEmailBackup
CREATE OR REPLACE VIEW dbo.view_emailbackups AS
  SELECT emailbackupid, deptid, privatefilename, publicfilename, datecreated, isactive
  FROM dbo.emailbackups;

-- ViewReportParam over TableReportParam
CREATE OR REPLACE VIEW dbo.view_reportparams AS
  SELECT rptparamid, rptid, paramname, promptcaption, prompttype, defaultvalue, dropdownsql, createuserid, updateuserid, datecreated, dateupdated, ishidden, showsql
  FROM dbo.reportparams;

-- ViewSCMChangeList over TableSCMChangeList
CREATE OR REPLACE VIEW dbo.view_scmchangelists AS
  SELECT changelistid, description, projid, updateuserid, datecreated, dateupdated
  FROM dbo.scmchangelists;

-- ViewUdbWidgetType over TableUdbWidgetType
CREATE OR REPLACE VIEW dbo.view_udbwidgettypes AS
  SELECT id, type, description
  FROM dbo.udbwidgettypes;
