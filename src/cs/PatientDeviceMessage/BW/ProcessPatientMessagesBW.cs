/*
 * Moves stored message interactions through delivery states and writes message sets to a media
 * folder. It works on the same static in-memory store as the other business objects and finds a
 * patient's latest interaction through RetrievePatientMessagesBW. Status changes edit the stored
 * interaction object in place, since the store returns the objects it holds, so nothing is saved
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

using Encore.MediaController.Common;
using Encore.PatientDeviceMessage.Contract;
using Encore.PatientDeviceMessage.DA;

namespace Encore.PatientDeviceMessage.BW
{
    public class ProcessPatientMessagesBW : IProcessPatientMessages
    {
        private readonly PatientMessagesDataAccess _dataAccess = new PatientMessagesDataAccess();

        private readonly RetrievePatientMessagesBW _retrievePatientMessages = new RetrievePatientMessagesBW();

        public void AddNewInteractionForPatientMessage(MessageInteraction messageInteraction, string userName)
        {
            messageInteraction.UserName = userName;
            // Stores a new interaction holding the messages of the patient's latest one, or an
            // empty list when the patient has none.
            _dataAccess.InsertInteraction(messageInteraction, _retrievePatientMessages.GetPatientMessages(userName, 0, messageInteraction.PatientID).Messages);
        }

        public void DeletePatientMessagesByPatient(int patientID, string userName)
        {
            _dataAccess.DeletePatientMessages(patientID);
        }

        public void UpdatePatientMessageDeliveryStatus(int interactionID, MessageStatus messageStatus, string userName = "")
        {
            // The ID must exist: the lookup returns null otherwise and the next line throws.
            MessageInteraction interaction = _dataAccess.GetPatientMessagesInteraction(interactionID);
            interaction.DeliveryStatus = messageStatus;
            interaction.DeliveryStateTime = DateTime.Now;
            interaction.UserName = userName;
        }

        public void UpdatePatientMessageDeliveryStatusByPatient(int patientID, MessageStatus messageStatus, string userName = "")
        {
            // Targets the last inserted interaction of the patient; a patient without one makes
            // this throw.
            UpdatePatientMessageDeliveryStatus(_retrievePatientMessages.GetPatientMessagesInteractionByPatient(patientID).InteractionID, messageStatus, userName);
        }

        public void UpdateDueToDeviceClearedPatientMessages(int patientID, DateTime deviceClearFromDownloadDate, string serialNumber, int companyID)
        {
            // Only interactions whose state time is at or before the clear date change:
            // therapy-device delivery becomes cleared-modem, SD-card delivery becomes
            // cleared-SD-card, and any other status stays.
            foreach (MessageInteraction interaction in _dataAccess.GetPatientMessagesInteractions(patientID).Where(interaction => interaction.DeliveryStateTime <= deviceClearFromDownloadDate))
            {
                if (interaction.DeliveryStatus == MessageStatus.MessageStatusDeliveredtoTherapyDevice)
                {
                    interaction.DeliveryStatus = MessageStatus.MessageStatusDeviceClearedModem;
                }
                else if (interaction.DeliveryStatus == MessageStatus.MessageStatusDeliveredtoSDCard)
                {
                    interaction.DeliveryStatus = MessageStatus.MessageStatusDeviceClearedSDCard;
                }
            }

            // The cleared record carries no messages and is dated with the clear date, not the
            // current time.
            _dataAccess.InsertInteraction(new MessagesClearedOnDeviceInteraction { PatientID = patientID, SerialNumber = serialNumber, InteractionDate = deviceClearFromDownloadDate }, new List<Message>());
        }

        public MediaControllerStatus SendMessagesToMedia(int patientID, PatientMessageSet messageSet, MediaDescriptor mediaDescriptor, bool keepPrescriptionOnMediaAfterDelivery)
        {
            MessageInteraction interaction = messageSet.MessageInteraction;
            string content = JsonSerializer.Serialize(new { interaction.ClearFactoryMessages, keepPrescriptionOnMediaAfterDelivery, messageSet.Messages });
            // The file is named after the patient, so patient 103 writes 103.messages, replacing
            // an earlier file of that name.
            MediaControllerStatus status = Encore.MediaController.Common.MediaController.WriteFile(mediaDescriptor, patientID + ".messages", content);
            if (status == MediaControllerStatus.Success)
            {
                UpdatePatientMessageDeliveryStatus(interaction.InteractionID, MessageStatus.MessageStatusDeliveredtoSDCard, interaction.UserName);
            }

            return status;
        }
    }
}
