using System.ServiceModel;

namespace Encore.PatientDeviceMessage.Contract
{
    /// <summary>
    /// Result of validation on a single message
    /// </summary>
    public enum MessageValidationResult
    {
        /// <summary>
        /// Valid is zero, so a default result reads as valid.
        /// </summary>
        Valid,
        InvalidDate,
        InvalidCount,
        InvalidMessageTextByteLimitExceeded,
        InvalidMessageTextBlank
    }
}
