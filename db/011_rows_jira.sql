-- Jira connector: the kinds of outside system an integration connects to. Their titles are the names the code
-- chooses providers by (ralbeRio.JiraIntegrationConnection: "JiraServer", "JiraCloud"); both are shared types (not
-- private), so only security administrators make instances of them, and neither is SaaS (each instance has its URL).
INSERT INTO dbo.integrationtypes (id, title, description, isprivate, issaas, serviceurl, settings) VALUES
  ('5d0f8a3e-6b1c-4a43-9d6e-1f2a3b4c5d01', 'JiraServer', 'Jira Server with the connector plugin', false, false, NULL, NULL),
  ('5d0f8a3e-6b1c-4a43-9d6e-1f2a3b4c5d02', 'JiraCloud', 'Jira Cloud with the connector add-on', false, false, NULL, NULL)
ON CONFLICT (id) DO NOTHING;
