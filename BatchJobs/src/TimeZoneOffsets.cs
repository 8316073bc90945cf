/*
 * Refreshes the stored UTC offsets of time-zone validation rows. Each row of type TimeZone names a
 * system time zone in Description2 and holds its offset in hours in Description. The offset in
 * effect at the current UTC instant is computed and written back only when it differs, and the
 * number of changed rows is logged at the end. A failing row is logged and skipped, and
 * cancellation is checked after each row.
 */
using System;
using System.Threading;
using ZALNETIA.Core.Contracts.Repository;
using qacServiceManager.Logger.Inteface;

namespace BatchJobs
{
    public class TimeZoneOffsets
    {
        private readonly IValidationRepository _validationRepository;
        private readonly INLogger _logger;

        public TimeZoneOffsets(IValidationRepository validationRepository, INLogger logger)
        {
            _validationRepository = validationRepository;
            _logger = logger;
        }

        public void FixOffsets(CancellationToken cancellationToken)
        {
            var validations = _validationRepository.GetCollection(x => x.ValidationType == "TimeZone");
            var count = 0;
            
            foreach (var validation in validations)
            {
                try
                {
                    var tz = TimeZoneInfo.FindSystemTimeZoneById(validation.Description2);
                    // The offset is taken at the present instant, so it reflects daylight saving
                    // in effect at run time; for example, a zone at +5:30 is stored as 5.5.
                    var o = new DateTimeOffset(DateTime.UtcNow, TimeSpan.Zero);
                    var toInfo = o.ToOffset(tz.GetUtcOffset(o));

                    if (Convert.ToDouble(validation.Description) != toInfo.Offset.TotalHours)
                    {
                        _logger.LogDebug($"Changing the offset for {validation.Code} from {validation.Description} to {toInfo.Offset.TotalHours}.");
                        validation.Description = toInfo.Offset.TotalHours.ToString();
                        _validationRepository.Update(validation);
                        count++;
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex);
                }
                
                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.LogDebug("The operation was stopped by the user or due to a timeout.");
                    break;
                }
            }
            
            _logger.LogDebug($"{count} rows were modified.");
        }
    }
}
