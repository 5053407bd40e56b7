/*
 * Holds interactions in insertion order, numbers them from one shared counter and keeps each one's
 * messages in a dictionary under its ID. Reads return the stored interaction objects but a new
 * list of messages.
 */
using System.Collections.Generic;
using System.Linq;

using Encore.DataContainers;
using Encore.PatientDeviceMessage.Contract;
using Encore.PatientDeviceMessage.Contract.Interfaces;

namespace Encore.PatientDeviceMessage.DA
{
    // Keeps the interactions and their messages in memory, for every BW.
    public class PatientMessagesDataAccess : IPatientMessagesDataAccess
    {
        private static readonly List<InteractionData> _interactions = new List<InteractionData>();

        private static readonly Dictionary<int, List<Message>> _messages = new Dictionary<int, List<Message>>();

        private static int _lastInteractionID;

        public MessageInteraction GetPatientMessagesInteraction(int interactionID)
        {
            return _interactions.OfType<MessageInteraction>().FirstOrDefault(interaction => interaction.InteractionID == interactionID);
        }

        public List<Message> GetInteractionMessages(int CountryCode, int interactionID, string userName)
        {
            // Unknown IDs yield an empty list; the copy lets callers remove items without changing
            // the stored list.
            return _messages.GetValueOrDefault(interactionID, new List<Message>()).ToList();
        }

        public int InsertInteraction(InteractionData interaction, List<Message> messages)
        {
            // IDs start at 1, rise by one per insert across all patients and are not reused after
            // deletion; an ID already on the object is overwritten.
            interaction.InteractionID = ++_lastInteractionID;
            _interactions.Add(interaction);
            _messages[interaction.InteractionID] = messages;
            return interaction.InteractionID;
        }

        public List<MessageInteraction> GetPatientMessagesInteractions(int patientID)
        {
            return _interactions.OfType<MessageInteraction>().Where(interaction => interaction.PatientID == patientID).ToList();
        }

        public void DeletePatientMessages(int patientID)
        {
            // Message lists go first, while the interactions are still there to give their IDs.
            foreach (InteractionData interaction in _interactions.Where(interaction => interaction.PatientID == patientID))
            {
                _messages.Remove(interaction.InteractionID);
            }

            _interactions.RemoveAll(interaction => interaction.PatientID == patientID);
        }
    }
}
