/*
 * Checks patient messages against date, count and text rules and stores a valid set as a new
 * interaction. InsertPatientMessages reruns the validation and rejects the whole set if any
 * message fails. It then stamps the caller's own interaction object with serial number, user,
 * Saved status and the current time, and hands it with the message list to the in-memory store,
 * which sets its ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Encore.PatientDeviceMessage.Contract;
using Encore.PatientDeviceMessage.DA;

namespace Encore.PatientDeviceMessage.BW
{
    public class CreatePatientMessagesBW : ICreatePatientMessages
    {
        private readonly PatientMessagesDataAccess _dataAccess = new PatientMessagesDataAccess();

        public int InsertPatientMessages(PatientMessageSet patientMessageSet, string deviceSerialNumber, string userName = "")
        {
            if (ValidatePatientMessages(patientMessageSet.Messages).Any(result => result != MessageValidationResult.Valid))
            {
                throw new ArgumentException("The messages are not valid.", nameof(patientMessageSet));
            }

            MessageInteraction interaction = patientMessageSet.MessageInteraction;
            interaction.SerialNumber = deviceSerialNumber;
            interaction.UserName = userName;
            interaction.DeliveryStatus = MessageStatus.MessageStatusSaved;
            interaction.DeliveryStateTime = DateTime.Now;

            return _dataAccess.InsertInteraction(interaction, patientMessageSet.Messages);
        }

        public List<MessageValidationResult> ValidatePatientMessages(List<Message> patientMessageSet)
        {
            foreach (Message message in patientMessageSet)
            {
                // Each call replaces the message's ValidationResults, so revalidating does not
                // pile up entries; one message can collect several failures.
                List<MessageValidationResult> results = message.ValidationResults = new List<MessageValidationResult>();

                if (message.EffectiveDate < DateTime.Today)
                {
                    results.Add(MessageValidationResult.InvalidDate);
                }

                if (message.RecurrenceCount < 0)
                {
                    results.Add(MessageValidationResult.InvalidCount);
                }

                if (message.MessageType == MessageType.DeviceCustomMessage)
                {
                    if (string.IsNullOrWhiteSpace(message.MessageText))
                    {
                        results.Add(MessageValidationResult.InvalidMessageTextBlank);
                    }
                    else if (Encoding.UTF8.GetByteCount(message.MessageText) > Common.MessageTextByteLimit)
                    {
                        results.Add(MessageValidationResult.InvalidMessageTextByteLimitExceeded);
                    }
                }

                if (results.Count == 0)
                {
                    results.Add(MessageValidationResult.Valid);
                }
            }

            // Yields one Valid per passing message and one entry per broken rule otherwise, in
            // message order, so the list can be longer than the input.
            return patientMessageSet.SelectMany(message => message.ValidationResults).ToList();
        }
    }
}
