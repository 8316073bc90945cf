/*
 * A signup step that adds an active project with a fixed name to the trial department, recording
 * the new user as its updater. It runs after the department and user steps. It stores the project
 * id under ProjId, which the first-logon token step requires, and Rollback removes the project by
 * that id.
 */
using System;
using AlmeVia.TrialSignup.Contracts;
using AlmeVia.TrialSignup.Contracts.Constants;
using AlmeVia.TrialSignup.Entity;
using AlmeVia.TrialSignup.Exceptions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace AlmeVia.TrialSignup.Manager.Actions
{
    /// <summary>
    /// Creates the first, active project of the trial department; the sample data goes into it.
    /// </summary>
    public class CreateTrialProjectAction : ISignupAction
    {
        /// <summary>
        /// Every trial gets a project with this same name.
        /// </summary>
        private const string TrialProjectName = "Sample Project";

        private readonly IProjectManager _projectManager;

        public CreateTrialProjectAction(IProjectManager projectManager)
        {
            _projectManager = projectManager;
        }

        public void PerformAction(TrialInfo trialInfo, ISignupContext actionContext)
        {
            if (!actionContext.ContainsKey(SignupContextKeys.DeptId))
            {
                throw new TrialException("Add department first.");
            }
            if (!actionContext.ContainsKey(SignupContextKeys.UserId))
            {
                throw new TrialException("Add user first.");
            }
            try
            {
                // Unlike the company and department steps, this one can name the new user as
                // updater, because the user already exists.
                var project = _projectManager.Add(new Project
                {
                    ProjName = TrialProjectName,
                    DeptId = int.Parse(actionContext[SignupContextKeys.DeptId]),
                    IsActive = true,
                    UpdateUserId = int.Parse(actionContext[SignupContextKeys.UserId])
                });
                actionContext[SignupContextKeys.ProjId] = project.Id.ToString();
            }
            catch (Exception e)
            {
                throw new TrialException("Cannot create project.", e);
            }
        }

        public void Rollback(ISignupContext actionContext)
        {
            // If Add failed, no ProjId was stored and Rollback has nothing to remove.
            if (!actionContext.ContainsKey(SignupContextKeys.ProjId))
            {
                return;
            }
            _projectManager.Remove(int.Parse(actionContext[SignupContextKeys.ProjId]));
        }
    }
}
