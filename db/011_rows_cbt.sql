-- CrossBrowserTesting live tests (ralbeRio.Service CBTLiveTestsService): the integration type by whose title the service finds the
-- department's integration and the connection check its provider ("CrossBrowserTesting"). A shared type (only
-- security administrators add an instance of it), not SaaS: each instance has the address of the service's API,
-- which View_Integrations gives as its ServiceURL.
INSERT INTO dbo.integrationtypes (id, title, description, isprivate, issaas, serviceurl, settings) VALUES
  ('5d0f8a3e-6b1c-4a43-9d6e-1f2a3b4c5d03', 'CrossBrowserTesting', 'CrossBrowserTesting live tests', false, false, NULL, NULL)
ON CONFLICT (id) DO NOTHING;
