using System.Collections.Generic;

using Encore.PatientDeviceMessage.Contract;

namespace Encore.PatientDeviceMessage.Contract
{
    /// <summary>
    /// Creates patient device messages and validates them before insertion.
    /// </summary>
    public interface ICreatePatientMessages
    {

        /// <summary>
        /// Receive a list of messages that need to be added for a particular patient device.
        /// </summary>
        /// <param name="patientMessageSet">The messages to be added.</param>
        /// <param name="deviceSerialNumber">The device serial number.</param>
        /// <param name="userName">The username.</param>
        /// <returns>The interaction we've made.</returns>
        int InsertPatientMessages(PatientMessageSet patientMessageSet, string deviceSerialNumber, string userName = "");

        /// <summary>
        /// Takes a plain message list, not a PatientMessageSet, and returns one
        /// MessageValidationResult list.
        /// </summary>
        List<MessageValidationResult> ValidatePatientMessages(List<Message> patientMessageSet);
    }
}
