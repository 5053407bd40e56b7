/*
 * Declares data access for reading one message interaction by ID and the messages of an
 * interaction, given a country code and user name.
 */
using System.Collections.Generic;

using Encore.PatientDeviceMessage.Contract;


namespace Encore.PatientDeviceMessage.Contract.Interfaces
{
    public interface IPatientMessagesDataAccess
    {
        MessageInteraction GetPatientMessagesInteraction(int interactionID);

        List<Message> GetInteractionMessages(int CountryCode, int interactionID, string userName);

    }
}
