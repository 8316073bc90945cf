/*
 * Runs escalation rules as a batch job. The public entry point sets SMTP settings on the notifier
 * and in a shared parameters field, then goes through the loaded rules in order. For each rule
 * whose project marks today as a rule work day and whose entity code is supported, it fetches
 * matching items, applies the rule's actions, saves changed entities, stamps last-escalation
 * fields and sends per-item notices. Errors are caught per item and per rule, written to the
 * database log and the logger, and a rule's failed items go into one error report. Cancellation is
 * checked after each rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BatchJobs.Common.Interfaces;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager;

namespace BatchJobs.EscalationRulesExecutor
{
    public class EscalationRulesExecutor
    {
        private readonly DBManager _dbManager;
        private readonly IEntityModifier _entityModifier;
        private readonly INotifyManager _notifyManager;
        private readonly IContextProvider _contextProvider;
        private readonly IDynamicManagerFactory _dynamicManagerFactory;
        private readonly INLogger _logger;
        /// <summary>
        /// Not readonly: it is rebuilt on each RunEscalationRulesExecutor call and read by
        /// ExecuteRule for item fetching, per-item notices and error reports.
        /// </summary>
        private SendEmailParameters _smtpParameters;

        public EscalationRulesExecutor(DBManager dbManager, IEntityModifier entityModifier, INotifyManager notifyManager,
            IContextProvider contextProvider, IDynamicManagerFactory dynamicManagerFactory, INLogger logger)
        {
            _dbManager = dbManager;
            _entityModifier = entityModifier;
            _notifyManager = notifyManager;
            _contextProvider = contextProvider;
            _dynamicManagerFactory = dynamicManagerFactory;
            _logger = logger;
        }

        /// <summary>
        /// Запускает JOB на обработку правил ескалации.
        /// </summary>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <param name="appCode">Код приложения.</param>
        /// <param name="connectionString">Строка подключения к БД.</param>
        /// <param name="smtpServer">Адрес SMTP-сервера.</param>
        /// <param name="smtpSendFrom">Адрес отправителя письма.</param>
        /// <param name="smtpSendToOnly">Адрес, на который будут отправляться все сообщения.</param>
        /// <param name="smtpSendEmails">Значение (true/false), определяющее отправку писем.</param>
        /// <param name="smtpUsername">Имя пользователя для аутентификации на SMTP-сервере.</param>
        /// <param name="smtpPassword">Пароль для аутентификации на SMTP-сервере.</param>
        /// <param name="smtpTimeout">Таймаут для подключения к SMTP-серверу.</param>
        public void RunEscalationRulesExecutor(CancellationToken cancellationToken, string appCode, string connectionString, string smtpServer,
            string smtpSendFrom, string smtpSendToOnly, string smtpSendEmails, string smtpUsername, string smtpPassword, int smtpTimeout)
        {
            // The password is never written: a non-empty one is logged as asterisks and a null or
            // empty one as an empty string. The connection string passes through
            // ClearConnectionString first.
            _logger.LogInfo(@"The EscalationRulesExecutor job has started. AppCode: '{0}', ConnectionString: '{1}', SmtpServer: '{2}', SmtpSendFrom: '{3}', SmtpSendToOnly: '{4}', SmtpSendEmails: '{5}', SmtpUsername: '{6}', SmtpPassword: '{7}', SmtpTimeout: '{8}'.",
                appCode, connectionString.ClearConnectionString(), smtpServer, smtpSendFrom, smtpSendToOnly, smtpSendEmails, smtpUsername,
                string.IsNullOrEmpty(smtpPassword) ? string.Empty : "******", smtpTimeout);

            _logger.LogDebug("Processing AppCode: '{0}'.", appCode);

            // These settings live on the injected notifier, so they stay in effect for later calls
            // that use the same instance.
            _notifyManager.SmtpServer = smtpServer;
            _notifyManager.FromEmail = smtpSendFrom;
            _notifyManager.SendEmailToOnly = smtpSendToOnly;
            // Any text other than "true" or "false" in any letter case, including null, leaves
            // SendEmails at the notifier's existing value and only logs a debug message.
            if (bool.TryParse(smtpSendEmails, out var sendEmails))
            {
                _notifyManager.SendEmails = sendEmails;
            }
            else
            {
                _logger.LogDebug("Unable to parse '{0}' from the 'sendEmails' parameter.", smtpSendEmails);
            }

            // Unlike the notifier properties, these parameters carry the user name, password and
            // timeout. SendEmailToOnly is not part of them.
            _smtpParameters = new SendEmailParameters
            {
                SmtpServer = smtpServer,
                EmailSendFrom = smtpSendFrom,
                UserName = smtpUsername,
                Password = smtpPassword,
                SmtpTimeout = smtpTimeout
            };

            Execute(cancellationToken);
        }

        /// <summary>
        /// Обрабатывает правила.
        /// </summary>
        private void Execute(CancellationToken cancellationToken)
        {
            try
            {
                // This one-based counter is used only in the progress log. It is incremented
                // before any work on the rule, so skipped and failed rules still advance it.
                var ruleNumber = 1;
                var rules = _dbManager.LoadEscalationRules();

                _logger.LogDebug("{0} escalation rules to process have been loaded.", rules.Count);

                foreach (var rule in rules)
                {
                    // The per-rule try keeps one failing rule from stopping the rest: its
                    // exception is logged and written to the database log, then the loop moves on.
                    try
                    {
                        _logger.LogDebug("Processing the rule [{0} of {1}]. RuleId: {2}, Title: '{3}'.", ruleNumber,
                            rules.Count, rule.Id, rule.Title);
                        ruleNumber++;

                        // The preference is a string of day flags starting at Monday, upper-cased
                        // and padded with Y by FilterManager. For "YYYYYNN" a Saturday reads 'N'
                        // and the rule is skipped, while a null or empty value makes every day a
                        // working day.
                        if (FilterManager.IsTodayWorkingDay(
                                _dbManager.GetPreferenceValue("EscalationEngine-WorkDays-RulesFired", rule.ProjectId)))
                        {
                            // The context is refilled for each rule that passes the day check, so
                            // it carries that rule's ProjectId while the rule runs.
                            _contextProvider.FillContext(2, rule.ProjectId);

                            // Only the listed entity codes reach ExecuteRule. Any other code is
                            // logged and skipped without an error.
                            switch (rule.EntityCode.ToEntityCode())
                            {
                                case EntityCode.Document:
                                case EntityCode.Issue:
                                case EntityCode.QM_FDA_483:
                                case EntityCode.ActionItem:
                                case EntityCode.Audit:
                                // This product's items, whose query DBManager.GetItems builds.
                                case EntityCode.Bugs:
                                case EntityCode.Contacts:
                                case EntityCode.ProjectTasks:
                                case EntityCode.FunctionalSpecs:
                                case EntityCode.Tests:
                                    ExecuteRule(rule);
                                    break;
                                default:
                                    _logger.LogDebug("The rule with the ID {0} was skipped because it has a wrong entity code ({1}).", rule.Id, rule.EntityCode);
                                    break;
                            }
                        }
                        else
                        {
                            _logger.LogDebug("The rule with the ID {0} was skipped, because today is a non-working day.", rule.Id);
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.LogError(e);
                        _dbManager.WriteLog("3-Error", "EscalationRulesExecutor.Execute", e.HResult, e.Message);
                    }

                    // This is checked after each rule, whether it ran, was skipped or failed. A
                    // rule in progress always finishes, and only the remaining rules are dropped.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        _logger.LogDebug("The operation was stopped by the user or due to a timeout.");
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Reached when loading the rules throws, or when anything outside the per-rule try
                // fails. The run ends here without rethrowing.
                _dbManager.WriteLog("3-Error", "EscalationRulesExecutor.LoadEscalationRules", e.HResult, e.Message);
                _logger.LogError(e);
            }
        }

        /// <summary>
        /// Обрабатывает одно правило.
        /// </summary>
        private void ExecuteRule(EscalationRule rule)
        {
            // Timing starts before the lookups, so the reported seconds include them. A rule with
            // no items returns before the time is logged.
            var sw = System.Diagnostics.Stopwatch.StartNew();

            _logger.LogDebug("Executing the escalation rule with the ID {0}.", rule.Id);

            var items = _dbManager.GetItems(rule, _smtpParameters);

            if (!items.Any())
            {
                _logger.LogDebug("The rule with the ID {0} doesn't have any items to process.", rule.Id);
                return;
            }

            _logger.LogDebug("{0} items to process for the rule with the ID {1}.", items.Count, rule.Id);

            var processedItemsCount = 0;
            var failedItems = new Dictionary<int, string>();

            var itemId = 0;
            string itemName = null;

            // This value is read once per rule and used only for the per-item notice, so the email
            // work-day setting can stop notifications while updates still go ahead.
            var workDaysPrefValue = _dbManager.GetPreferenceValue("EscalationEngine-WorkDays-Email", rule.ProjectId);

            // Actions, template body, project fields and the dynamic manager are loaded once and
            // shared by all of the rule's items. These calls sit outside the per-item try, so a
            // failure here aborts the whole rule and lands in Execute's per-rule catch.
            var escalationRuleActions = _dbManager.GetEscalationRuleActions(rule.Id);

            var body = rule.TemplateId.HasValue ? _dbManager.GetEmailTemplateBody(rule.TemplateId.Value) : string.Empty;
            var projectFields = _dbManager.GetProjectFields(rule.EntityCode, rule.ProjectId);

            IDynamicManagerContract dynamicManager = GetDymanicManager(rule.EntityCode);

            foreach (var item in items)
            {
                try
                {
                    // The ID and name are held in variables declared outside the try so the catch
                    // can record which item failed.
                    itemId = item.Key;
                    itemName = item.Value;

                    _logger.LogDebug("Processing the next item. ID: {0}, title: '{1}', entity code: '{2}'.", itemId,
                        itemName.Trim(), rule.EntityCode);

                    _contextProvider.SetEntityInfo(rule.EntityCode.ToEntityCode(), itemId);

                    var entity = dynamicManager.Get(itemId);

                    // A missing entity is turned into an exception so it goes through the same
                    // catch and is counted as failed.
                    if (entity == null)
                    {
                        throw new Exception($"The entity {rule.EntityCode} with the ID {itemId} was not found.");
                    }

                    // When TryModify returns false nothing is saved for this item, but the
                    // last-escalation stamp and the notice below still run.
                    if (_entityModifier.TryModify(entity, escalationRuleActions, projectFields))
                    {
                        dynamicManager.Update(entity);
                        _logger.LogDebug("The item has been updated.");
                    }
                    else
                    {
                        _logger.LogDebug("The item has not been updated.");
                    }

                    // Only entities that implement IHasEscalationRule get the rule ID and title
                    // written and persisted, whether or not TryModify changed anything.
                    if (entity is IHasEscalationRule entityWithEscalationRuleField)
                    {
                        _entityModifier.WriteLastEscalation(entityWithEscalationRuleField, rule.Id, rule.Title);
                        _dbManager.UpdateLastEscalationFields(entityWithEscalationRuleField, itemId, rule.EntityCode);
                    }

                    if (FilterManager.IsTodayWorkingDay(workDaysPrefValue))
                    {
                        _notifyManager.NotifyItem(entity, rule, body, projectFields, _smtpParameters);
                    }
                    else
                    {
                        _logger.LogDebug("Notifying was skipped. Today is a non-working day.");
                    }

                    // Only items that get through every step are counted. For 3 items with one
                    // failing, this ends at 2 and failedItems holds one entry.
                    processedItemsCount++;
                }
                catch (Exception e)
                {
                    _dbManager.WriteLog("3-Error", "EscalationRulesExecutor.ExecuteRule", e.HResult, e.Message);
                    _logger.LogError(e);
                    failedItems.Add(itemId, itemName);
                }
            }

            // One error report per rule lists all failed IDs and names. Its own try means a
            // failing report is only logged, and the timing log below still runs.
            if (failedItems.Count > 0)
            {
                try
                {
                    _logger.LogDebug("Escalation of the {0} items failed. Sending an error report.", failedItems.Count);
                    _notifyManager.NotifyError(failedItems, rule, _smtpParameters);
                }
                catch (Exception e)
                {
                    _logger.LogError(e);
                }
            }

            sw.Stop();

            var elapsedTime = sw.Elapsed.TotalSeconds;

            _logger.LogDebug("Processed {0} items for {1} sec.", processedItemsCount, elapsedTime);

        }

        /// <summary>
        /// Converts the code with ToEntityCode and throws when the factory returns null, so callers
        /// never receive a null manager.
        /// </summary>
        private IDynamicManagerContract GetDymanicManager(string entityCode)
        {
            var dynamicManager = _dynamicManagerFactory.Create(entityCode.ToEntityCode());

            if (dynamicManager is null)
            {
                throw new Exception($"Failed to get DynamicManager for EntityCode '{entityCode}'.");
            }

            return dynamicManager;
        }
    }
}
