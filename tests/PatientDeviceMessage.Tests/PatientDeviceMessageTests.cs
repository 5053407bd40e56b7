using System;
using Encore.PatientDeviceMessage.Contract;
using Xunit;

namespace Encore.PatientDeviceMessage.Tests
{
    public class PatientDeviceMessageTests
    {
        private static Message NewMessage(MessageType messageType, int? messageID, string messageText)
        {
            return new Message { MessageType = messageType, MessageID = messageID, MessageText = messageText, EffectiveDate = DateTime.Today };
        }

        [Fact]
        public void MessagesCompareByTheirEncodableBits()
        {
            Assert.True(Message.CompareEncodableBits(NewMessage(MessageType.DeviceCannedMessage, 3, "a"), NewMessage(MessageType.DeviceCannedMessage, 3, "b")));
            Assert.False(Message.CompareEncodableBits(NewMessage(MessageType.DeviceCannedMessage, 3, "a"), NewMessage(MessageType.DeviceCannedMessage, 4, "a")));
            Assert.True(Message.CompareEncodableBits(NewMessage(MessageType.DeviceCustomMessage, null, "Clean your mask"), NewMessage(MessageType.DeviceCustomMessage, 7, "CLEAN YOUR MASK")));
            Assert.False(Message.CompareEncodableBits(NewMessage(MessageType.DeviceCustomMessage, null, "Clean your mask"), NewMessage(MessageType.DeviceCustomMessage, null, "Clean your hose")));

            Message recurring = NewMessage(MessageType.DeviceCannedMessage, 3, "a");
            recurring.RecurrenceCount = 2;
            Assert.False(Message.CompareEncodableBits(NewMessage(MessageType.DeviceCannedMessage, 3, "a"), recurring));

            Assert.Equal(NewMessage(MessageType.DeviceCustomMessage, null, "a"), NewMessage(MessageType.DeviceCustomMessage, null, "a"));
            Assert.Equal(NewMessage(MessageType.DeviceCustomMessage, null, "a").GetHashCode(), NewMessage(MessageType.DeviceCustomMessage, null, "a").GetHashCode());
            Assert.NotEqual(NewMessage(MessageType.DeviceCannedMessage, 3, "a"), recurring);
        }
    }
}
