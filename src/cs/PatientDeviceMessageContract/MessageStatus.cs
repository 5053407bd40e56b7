using System.ServiceModel;

namespace Encore.PatientDeviceMessage.Contract
{
    public enum MessageStatus
    {
        /// <summary>
        /// None is zero, the default DeliveryStatus of a new MessageInteraction.
        /// </summary>
        MessageStatusNone = 0,
        MessageStatusSaved = 1, //Saved into the server DB
        MessageStatusAwaitingModemCall = 2, //Ready for a modem
        MessageStatusDeliveredtoTherapyDevice = 3, //Sent via modem
        MessageStatusDeliveredtoSDCard = 4, //Sent via sd card
        MessageStatusDeviceClearedModem = 5, //Cleared messages via modem
        MessageStatusDeviceClearedSDCard = 6 //Cleared messages via sd card
    }
}
