using System.ServiceModel;

namespace Encore.PatientDeviceMessage.Contract
{
    /// <summary>
    /// Values posted to device are mapped to these values:
    /// no change, daily, weekly, every other week, monthly
    /// </summary>

    public enum MessageIntervalDays
    {
        /// <summary>
        /// Values read as day counts; Once is zero, so it is also the default.
        /// </summary>
        MessageIntervalDaysOnce = 0,
        MessageIntervalDaysDaily = 1,
        MessageIntervalDaysWeekly = 7,
        MessageIntervalDaysBiWeekly = 14,
        MessageIntervalDaysMonthly = 30,
        MessageIntervalDaysQuarterly = 90,
        MessageIntervalDaysSixMonths = 180,
        MessageIntervalDaysYearly = 365,
    }
}
