/*
 * Finds the bulletin currently shown for this application by querying through the decorated base
 * manager with the application code from global settings.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class BulletinManager : ManagerDecoratorBase<Bulletin, int>, IBulletinManager
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public BulletinManager(IManagerContract<Bulletin, int> baseManager, IGlobalSettingsProvider globalSettingsProvider) : base(baseManager)
        {
            _globalSettingsProvider = globalSettingsProvider;
        }

        protected override Expression<Func<Bulletin, bool>> Filter { get { return null; } }

        /// <summary>
        /// Keeps displayed bulletins whose AppCode matches and whose GroupType is "Application",
        /// then returns the most recently updated one, or null if none match.
        /// </summary>
        public Bulletin GetCurrentBulletin()
        {
            // Read once into a local so the expression compares against a plain value rather than
            // calling the provider.
            var appCode = this._globalSettingsProvider.AppCode;
            return this.GetCollection(bull => bull.IsDisplayed && bull.AppCode == appCode && bull.GroupType == "Application")
                       .OrderByDescending(bull => bull.DateUpdated)
                       .FirstOrDefault();
        }
    }
}
