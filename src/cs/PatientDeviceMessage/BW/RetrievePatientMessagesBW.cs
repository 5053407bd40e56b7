/*
 * Reads message interactions and their messages from the shared in-memory store, taking a
 * patient's last inserted interaction as its current one. Message sets are built by GetMessageSet,
 * which pairs an interaction with a copy of its message list and gives an empty list when the
 * interaction is null.
 */
using System.Collections.Generic;
using System.Linq;

using Encore.PatientDeviceMessage.Contract;
using Encore.PatientDeviceMessage.DA;

namespace Encore.PatientDeviceMessage.BW
{
    public class RetrievePatientMessagesBW : IRetrievePatientMessages
    {
        private readonly PatientMessagesDataAccess _dataAccess = new PatientMessagesDataAccess();

        public PatientMessageSet GetActiveMessagesOnPatient(int patientId)
        {
            // Uses the last interaction delivered to a therapy device or SD card, then drops
            // messages not turned on; the removal edits the copied list, so stored messages stay
            // intact, and with nothing delivered the set is empty with a null interaction.
            PatientMessageSet messageSet = GetMessageSet(_dataAccess.GetPatientMessagesInteractions(patientId).LastOrDefault(interaction =>
                interaction.DeliveryStatus == MessageStatus.MessageStatusDeliveredtoTherapyDevice ||
                interaction.DeliveryStatus == MessageStatus.MessageStatusDeliveredtoSDCard));
            messageSet.Messages.RemoveAll(message => message.MessageState != MessageState.MessageStateTurnedOn);

            return messageSet;
        }

        public PatientMessageSet GetPatientMessages(string userName, int CountryCode, int patientID)
        {
            return GetMessageSet(GetPatientMessagesInteractionByPatient(patientID));
        }

        public PatientMessageSet GetInteractionMessages(string userName, int CountryCode, int interactionID)
        {
            return GetMessageSet(GetPatientMessagesInteraction(interactionID));
        }

        public MessageInteraction GetPatientMessagesInteractionByPatient(int patientID)
        {
            // Null when the patient has no interaction.
            return _dataAccess.GetPatientMessagesInteractions(patientID).LastOrDefault();
        }

        public MessageInteraction GetPatientMessagesInteraction(int interactionID)
        {
            return _dataAccess.GetPatientMessagesInteraction(interactionID);
        }

        public List<MessageInteraction> GetPatientMessagesInteractionCurrentStatus(List<MessageInteraction> currentInteractions)
        {
            // Refreshes each passed interaction by ID from the store, keeping the passed object
            // when the ID is unknown.
            return currentInteractions.Select(interaction => GetPatientMessagesInteraction(interaction.InteractionID) ?? interaction).ToList();
        }

        private PatientMessageSet GetMessageSet(MessageInteraction interaction)
        {
            return new PatientMessageSet
            {
                MessageInteraction = interaction,
                Messages = interaction == null ? new List<Message>() : _dataAccess.GetInteractionMessages(0, interaction.InteractionID, null)
            };
        }
    }
}
