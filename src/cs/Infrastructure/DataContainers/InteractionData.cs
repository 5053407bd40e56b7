/*
 * Base record for a patient's stored interactions: each subclass fixes InteractionType, and
 * PatientMessagesDataAccess.InsertInteraction overwrites InteractionID with its next counter
 * value.
 */
using System;

namespace Encore.DataContainers
{
    public enum InteractionTypes
    {
        MessagesTransmission,
        Messages_PatientDevice_Cleared
    }

    public abstract class InteractionData
    {
        public abstract InteractionTypes InteractionType { get; }

        public int InteractionID { get; set; }

        public int PatientID { get; set; }

        public DateTime InteractionDate { get; set; }

        public string SerialNumber { get; set; }

        public string UserName { get; set; }
    }
}
