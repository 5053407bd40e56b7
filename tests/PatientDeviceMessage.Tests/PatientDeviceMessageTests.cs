/*
 * Exercises the business objects through the factory, giving each test its own patient ID from 100
 * to 103 so the static in-memory store shared between tests does not mix their data. NewMessage
 * builds a canned message without text and a custom message with it, both effective today; Insert
 * stores a set for a patient with serial number SN and returns the new interaction ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Encore.MediaController.Common;
using Encore.PatientDeviceMessage.Contract;
using Xunit;

namespace Encore.PatientDeviceMessage.Tests
{
    public class PatientDeviceMessageTests
    {
        private readonly IRetrievePatientMessages _retrieve = PatientDeviceMessageFactory.GetObject<IRetrievePatientMessages>();

        private readonly IProcessPatientMessages _process = PatientDeviceMessageFactory.GetObject<IProcessPatientMessages>();

        private static Message NewMessage(int? messageID, string messageText = null)
        {
            return new Message { MessageID = messageID, MessageText = messageText, EffectiveDate = DateTime.Today,
                MessageType = messageText == null ? MessageType.DeviceCannedMessage : MessageType.DeviceCustomMessage };
        }

        private static int Insert(int patientID, params Message[] messages)
        {
            return PatientDeviceMessageFactory.GetObject<ICreatePatientMessages>().InsertPatientMessages(
                new PatientMessageSet { Messages = new List<Message>(messages), MessageInteraction = new MessageInteraction { PatientID = patientID } }, "SN");
        }

        [Fact]
        public void MessagesCompareByTheirEncodableBits()
        {
            Message recurring = NewMessage(3);
            recurring.RecurrenceCount = 2;

            Assert.True(Message.CompareEncodableBits(NewMessage(3), NewMessage(3)));
            Assert.False(Message.CompareEncodableBits(NewMessage(3), NewMessage(4)));
            // A differing RecurrenceCount alone makes two messages with the same ID unequal.
            Assert.False(Message.CompareEncodableBits(NewMessage(3), recurring));
            // Custom messages must match on text regardless of letter case, even with different
            // MessageIDs.
            Assert.True(Message.CompareEncodableBits(NewMessage(null, "Clean your mask"), NewMessage(7, "CLEAN YOUR MASK")));
            Assert.False(Message.CompareEncodableBits(NewMessage(null, "Clean your mask"), NewMessage(null, "Clean the hose")));
            Assert.Equal(NewMessage(3), NewMessage(3));
            Assert.Equal(NewMessage(3).GetHashCode(), NewMessage(3).GetHashCode());
        }

        [Fact]
        public void ValidationReportsEveryBrokenRuleAndInsertRefusesAnInvalidSet()
        {
            // The first text is exactly the byte limit and passes; é takes two UTF-8 bytes, so
            // MessageTextByteLimit / 2 + 1 of them give at least limit + 1 bytes and fail.
            Message[] messages = { NewMessage(null, new string('a', Common.MessageTextByteLimit)),
                new Message { MessageID = 1, EffectiveDate = DateTime.Today.AddDays(-1), RecurrenceCount = -1 }, NewMessage(null, " "),
                NewMessage(null, new string('\u00e9', Common.MessageTextByteLimit / 2 + 1)) };

            // The second message breaks two rules and contributes two entries, so four messages
            // yield five results.
            Assert.Equal(new[] { MessageValidationResult.Valid, MessageValidationResult.InvalidDate, MessageValidationResult.InvalidCount,
                MessageValidationResult.InvalidMessageTextBlank, MessageValidationResult.InvalidMessageTextByteLimitExceeded },
                PatientDeviceMessageFactory.GetObject<ICreatePatientMessages>().ValidatePatientMessages(new List<Message>(messages)));
            // Insert revalidates and throws, so nothing is stored for patient 100.
            Assert.Throws<ArgumentException>(() => Insert(100, messages));
        }

        [Fact]
        public void InsertedMessagesAreReadBackThenDeleted()
        {
            Insert(101, NewMessage(1));
            int interactionID = Insert(101, NewMessage(2));

            // The second insert is now the patient's current interaction.
            Assert.Equal(interactionID, _retrieve.GetPatientMessages("", 0, 101).MessageInteraction.InteractionID);
            Assert.Equal(2, Assert.Single(_retrieve.GetInteractionMessages("", 0, interactionID).Messages).MessageID);
            _process.DeletePatientMessagesByPatient(101, "");
            // With no interaction left, the message set falls back to an empty list.
            Assert.Empty(_retrieve.GetPatientMessages("", 0, 101).Messages);
        }

        [Fact]
        public void DeliveredMessagesAreActiveUntilTheDeviceClearsThem()
        {
            Message turnedOn = NewMessage(1);
            turnedOn.MessageState = MessageState.MessageStateTurnedOn;
            int interactionID = Insert(102, turnedOn, NewMessage(2));
            // A freshly inserted set is only Saved, so no interaction counts as delivered yet.
            Assert.Empty(_retrieve.GetActiveMessagesOnPatient(102).Messages);

            _process.UpdatePatientMessageDeliveryStatus(interactionID, MessageStatus.MessageStatusDeliveredtoTherapyDevice);
            // The new interaction copies both messages, so the latest set has two, while the
            // active set keeps only the turned-on message.
            _process.AddNewInteractionForPatientMessage(new MessageInteraction { PatientID = 102 }, "");
            Assert.Equal(turnedOn, Assert.Single(_retrieve.GetActiveMessagesOnPatient(102).Messages));
            Assert.Equal(2, _retrieve.GetPatientMessages("", 0, 102).Messages.Count);

            // This marks the newer interaction, and DateTime.Now on the next line is later than
            // both state times, so both interactions are downgraded by their delivery channel.
            _process.UpdatePatientMessageDeliveryStatusByPatient(102, MessageStatus.MessageStatusDeliveredtoSDCard);
            _process.UpdateDueToDeviceClearedPatientMessages(102, DateTime.Now, "SN", 0);
            Assert.Equal(MessageStatus.MessageStatusDeviceClearedModem, _retrieve.GetPatientMessagesInteractionCurrentStatus(
                new List<MessageInteraction> { new MessageInteraction { InteractionID = interactionID } })[0].DeliveryStatus);
            Assert.Equal(MessageStatus.MessageStatusDeviceClearedSDCard, _retrieve.GetPatientMessagesInteractionByPatient(102).DeliveryStatus);
        }

        [Fact]
        public void MessagesAreSentToTheMedia()
        {
            Insert(103, NewMessage(null, "Clean your mask"));
            PatientMessageSet messageSet = _retrieve.GetPatientMessages("", 0, 103);
            string mediaPath = Directory.CreateTempSubdirectory().FullName;

            // A missing folder fails the write and leaves the status unchanged; the retry into the
            // real folder succeeds and marks the interaction delivered to the SD card.
            Assert.Equal(MediaControllerStatus.MediaNotFound, _process.SendMessagesToMedia(103, messageSet, new MediaDescriptor { MediaPath = mediaPath + "/missing" }, false));
            Assert.Equal(MediaControllerStatus.Success, _process.SendMessagesToMedia(103, messageSet, new MediaDescriptor { MediaPath = mediaPath }, false));
            Assert.Contains("Clean your mask", File.ReadAllText(Path.Combine(mediaPath, "103.messages")));
            Assert.Equal(MessageStatus.MessageStatusDeliveredtoSDCard, _retrieve.GetPatientMessagesInteractionByPatient(103).DeliveryStatus);
            Directory.Delete(mediaPath, true);
        }
    }
}
