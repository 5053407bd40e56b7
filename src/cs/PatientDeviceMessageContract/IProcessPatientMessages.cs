/*
 * Declares operations that change patient message state. They record a new transmission
 * interaction, delete a patient's messages, update delivery status per interaction or per patient,
 * react to a device clear, and send a message set to media, returning a MediaControllerStatus.
 */
using System;

using Encore.PatientDeviceMessage.Contract;
using Encore.MediaController.Common;

namespace Encore.PatientDeviceMessage.Contract
{
    public interface IProcessPatientMessages
    {
        void AddNewInteractionForPatientMessage(MessageInteraction messageInteraction, string userName);

        void DeletePatientMessagesByPatient(int patientID, string userName);

        void UpdatePatientMessageDeliveryStatus(int interactionID, MessageStatus messageStatus, string userName="");

        void UpdatePatientMessageDeliveryStatusByPatient(int patientID, MessageStatus messageStatus, string userName = "");

        void UpdateDueToDeviceClearedPatientMessages(int patientID, DateTime deviceClearFromDownloadDate, string serialNumber, int companyID);

        MediaControllerStatus SendMessagesToMedia(int patientID, PatientMessageSet messageSet, MediaDescriptor mediaDescriptor, bool keepPrescriptionOnMediaAfterDelivery);

    }
}
