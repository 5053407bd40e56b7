/*
 * Declares read operations for patient messages. Message sets can be fetched by patient, by
 * interaction, or as the active ones. Interactions can be fetched by ID or by patient, or as
 * current status for a supplied list.
 */
using System.Collections.Generic;


using Encore.PatientDeviceMessage.Contract;
using Encore.PatientDeviceMessage.Contract.Interfaces;

namespace Encore.PatientDeviceMessage.Contract
{
    public interface IRetrievePatientMessages
    {
        PatientMessageSet GetActiveMessagesOnPatient(int patientId);

        PatientMessageSet GetPatientMessages(string userName, int CountryCode, int patientID);

        PatientMessageSet GetInteractionMessages(string userName, int CountryCode, int interactionID);

        MessageInteraction GetPatientMessagesInteractionByPatient(int patientID);

        MessageInteraction GetPatientMessagesInteraction(int interactionID);

        List<MessageInteraction> GetPatientMessagesInteractionCurrentStatus(List<MessageInteraction> currentInteractions);
    }
}
