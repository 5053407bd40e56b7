using System.ServiceModel;

namespace Encore.PatientDeviceMessage.Contract
{
    /// <summary>
    /// State for message
    /// </summary>
    public enum MessageState
    {
        MessageStateTurnedOn = 1,
        /// <summary>
        /// TurnedOff is zero, so an unset state reads as off.
        /// </summary>
        MessageStateTurnedOff = 0
    }
}
