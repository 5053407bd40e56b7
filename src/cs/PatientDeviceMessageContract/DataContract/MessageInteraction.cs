/*
 * Defines two InteractionData subtypes that report fixed interaction types. One marks a device
 * clearing its messages, and one marks a message transmission with a delivery status, a status
 * time and a factory-message flag. PatientMessageSet pairs a message list with its interaction.
 */
using System;
using System.Collections.Generic;

using Encore.DataContainers;

namespace Encore.PatientDeviceMessage.Contract
{
    public class MessagesClearedOnDeviceInteraction: InteractionData
    {
        /// <summary>
        /// Patient interaction type
        /// </summary>
        public override InteractionTypes InteractionType { get { return InteractionTypes.Messages_PatientDevice_Cleared; } }

    }

    public class PatientMessageSet
    {
        public List<Message> Messages { get; set; }
        public MessageInteraction MessageInteraction { get; set; }


    }

    public class MessageInteraction : InteractionData
    {

        /// <summary>
        /// Patient interaction type
        /// </summary>
        public override InteractionTypes InteractionType { get { return InteractionTypes.MessagesTransmission; } }

        public MessageStatus DeliveryStatus { get; set; }

        public bool ClearFactoryMessages { get; set; }

        public DateTime DeliveryStateTime { get; set; }
    }
}
