/*
 * Lists message kinds; CompareEncodableBits matches canned ones by ID and custom ones by text.
 */
using System.ServiceModel;

namespace Encore.PatientDeviceMessage.Contract
{
    public enum MessageType
    {
        DeviceCannedMessage = 1,
        DeviceCustomMessage = 2
    }
}
