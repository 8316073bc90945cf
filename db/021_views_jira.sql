-- Jira connector and InternalAPI integrations: the views their repositories read.

-- ViewIntegration (034): an integration instance with the members of its type.
CREATE OR REPLACE VIEW dbo.view_integrations AS
  SELECT i.id, i.title, i.typeid, i.deptid, i.userid, i.isactive, i.url, i.login, i.password, i.settings, i.externalurl,
         t.title AS integrationtype, t.description, t.isprivate, t.issaas, t.serviceurl, t.settings AS integrationsettings
    FROM dbo.integrations i
    JOIN dbo.integrationtypes t ON t.id = i.typeid;

-- ViewItgLog (034): a connector log row with the connect and linked item it names.
CREATE OR REPLACE VIEW dbo.view_itglogs AS
  SELECT l.id, l.connectid, l.linkeditemid, l.loglevel, l.message, l.datecreated, l.details,
         c.internalprojectid, c.internalentitycode, c.externalproject, c.externalentitycode,
         li.internalid, li.externalid, li.subentitycode
    FROM dbo.itglogs l
    LEFT JOIN dbo.itgconnects c ON c.id = l.connectid
    LEFT JOIN dbo.itglinkeditems li ON li.id = l.linkeditemid;
