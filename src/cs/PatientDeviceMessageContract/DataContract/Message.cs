/*
 * Models one patient device message and defines two kinds of sameness for it. Equals and
 * GetHashCode treat nine fields as identity and leave ValidationResults out, so a message stays
 * equal after validation results are attached. CompareEncodableBits is a looser test that checks
 * only the fields that matter for the message's type.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;

namespace Encore.PatientDeviceMessage.Contract
{
    [Serializable]
    public class Message
    {
        public int? MessageID { get; set; }

        public string MessageText { get; set; }

        public DateTime EffectiveDate { get; set; }

        public MessageIntervalDays RecurrenceInterval { get; set; }

        public int RecurrenceCount { get; set; }

        public MessageState MessageState { get; set; }

        public MessageType MessageType { get; set; }

        public DateTime ExpectedEndDate { get; set; }

        public bool PreemptiveMessage { get; set; }

        public List<MessageValidationResult> ValidationResults { get; set; }

        public override bool Equals(object obj)
        {
            Message message = obj as Message;

            if (message == null)
            {
                return false;
            }

            // Strings compare ordinally and case-sensitively here, and the nullable MessageID
            // matches only when both are null or both hold the same value.
            return (this.MessageID == message.MessageID) &&
                    (this.MessageText == message.MessageText) &&
                    (this.EffectiveDate == message.EffectiveDate) &&
                    (this.RecurrenceInterval == message.RecurrenceInterval) &&
                    (this.RecurrenceCount == message.RecurrenceCount) &&
                    (this.MessageState == message.MessageState) &&
                    (this.MessageType == message.MessageType) &&
                    (this.ExpectedEndDate == message.ExpectedEndDate) &&
                    (this.PreemptiveMessage == message.PreemptiveMessage);
        }

        public override int GetHashCode()
        {
            // Hashes an anonymous object built from the same nine fields that Equals compares, so
            // equal messages always give equal hash codes.
            return new 
            {
                MessageID,
                MessageText,
                EffectiveDate,
                RecurrenceInterval,
                RecurrenceCount,
                MessageState,
                MessageType,
                ExpectedEndDate,
                PreemptiveMessage
            }.GetHashCode();
        }

        /// <summary>
        /// This method iterates through the encodable bits on the messages 
        /// and does a comparison.
        /// </summary>
        public static bool CompareEncodableBits(Message message1, Message message2)
        {
            bool messagesMatch = false;

            // Both arguments are read without null checks. If type, preemptive flag, recurrence
            // count, interval or effective date differ, the result stays false.
            if (message1.MessageType == message2.MessageType &&
                message1.PreemptiveMessage == message2.PreemptiveMessage && 
                message1.RecurrenceCount == message2.RecurrenceCount && 
                message1.RecurrenceInterval == message2.RecurrenceInterval &&
		        DateTime.Compare(message1.EffectiveDate,message2.EffectiveDate) == 0)
            {
                switch (message1.MessageType)
                {
                    // Canned messages match on ID alone and their text is not compared, so two
                    // canned messages with ID 5 and different text still match.
                    case MessageType.DeviceCannedMessage:
                        {
                            if (message1.MessageID != message2.MessageID)
                            {
                                break;
                            }
                            messagesMatch = true;
                            break;
                        }
                   // Custom messages are matched by text, ignoring case under the current UI
                   // culture, so "Take meds" and "TAKE MEDS" match even when their IDs differ.
                   case MessageType.DeviceCustomMessage:
                        {
                            if (string.Compare(message1.MessageText, message2.MessageText, true,
                                Thread.CurrentThread.CurrentUICulture) != 0)
                            {
                                break;
                            }
                            messagesMatch = true;
                            break;
                        }
                    // Any other type value matches once the shared fields agree.
                    default:
                        {
                            messagesMatch = true;
                            break;
                        }
                }
            }

            return messagesMatch;
        }
    }
}
