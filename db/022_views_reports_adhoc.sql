-- Views of the ad-hoc reports of tests and requirements (TestAdHocRepository, RequirementAdHocRepository), in the form
-- of View_BugsAdHoc: the item's own view with what the ad-hoc model adds.

-- ViewTestsAdHoc: View_Tests with the project's name. The step fields (StepCreatedBy ... TestStepId, integers in the
-- model) name the columns of the TestSteps sub-form, whose values the report reads from each test's steps: 0 here.
CREATE OR REPLACE VIEW dbo.view_testsadhoc AS
  SELECT v.*, p.projname, 0 AS stepcreatedby, 0 AS stepcritical, 0 AS stepdatecreated, 0 AS stepdateupdated,
         0 AS teststepid, 0 AS stepupdatedby
  FROM dbo.view_tests v
  JOIN dbo.projects p ON p.projid = v.projid;

-- ViewFunctionalSpecsAdHoc: View_FunctionalSpecs with the project's department and name.
CREATE OR REPLACE VIEW dbo.view_functionalspecsadhoc AS
  SELECT v.*, p.deptid, p.projname
  FROM dbo.view_functionalspecs v
  JOIN dbo.projects p ON p.projid = v.projid;
