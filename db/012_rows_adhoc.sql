-- Default grids of the ad-hoc reports (FormName "<Entity>AdHoc", project 0, user 0): a report run gives each project of
-- the report its copy (MetadataManager.CreateProjectGrids); the columns are those of the entity's own default grid,
-- so this file loads after every item's default grid (011_rows_*).
INSERT INTO dbo.grids (userid, formname, gridname, quickeditsection, colnbr, colnbrquickedit, colname, colcaption, colwidth, coldatatype, iscollocked, iscolvisible, iscolvisiblequickedit, isrequired, dropdownsql, rowheight, defaultvalue, formula, listtypecode, minvalue, maxvalue, isfieldbasedchoicelist, basedongridid, isdetailedlinkvisible, dbconnection, coldescription, allowgrouping, displaywidthpx, isinternaluseonly, rptcolwidth, rptcoldatatype, subformname, projid, datecreated)
SELECT g.userid, g.formname || 'AdHoc', g.gridname, g.quickeditsection, g.colnbr, g.colnbrquickedit, g.colname, g.colcaption, g.colwidth, g.coldatatype, g.iscollocked, g.iscolvisible, g.iscolvisiblequickedit, g.isrequired, g.dropdownsql, g.rowheight, g.defaultvalue, g.formula, g.listtypecode, g.minvalue, g.maxvalue, g.isfieldbasedchoicelist, g.basedongridid, g.isdetailedlinkvisible, g.dbconnection, g.coldescription, g.allowgrouping, g.displaywidthpx, g.isinternaluseonly, g.rptcolwidth, g.rptcoldatatype, g.subformname, 0, now()
FROM dbo.grids g
WHERE g.projid = 0 AND g.userid = 0 AND g.formname IN ('Bugs', 'FunctionalSpecs', 'Tests', 'ProjectTasks')
  AND NOT EXISTS (SELECT 1 FROM dbo.grids a WHERE a.projid = 0 AND a.userid = 0 AND a.formname = g.formname || 'AdHoc');
