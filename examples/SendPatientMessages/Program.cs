// Usage: SendPatientMessages "message text" cardFolder
using System;
using System.Collections.Generic;

using Encore.MediaController.Common;
using Encore.PatientDeviceMessage.Contract;

const int patientID = 1;
// The canned message is identified by MessageID alone, while the custom one carries args[0] as its
// text; both take effect today and are turned on.
List<Message> messages = new List<Message>
{
    new Message { MessageType = MessageType.DeviceCannedMessage, MessageID = 1, EffectiveDate = DateTime.Today, MessageState = MessageState.MessageStateTurnedOn },
    new Message { MessageType = MessageType.DeviceCustomMessage, MessageText = args[0], EffectiveDate = DateTime.Today, MessageState = MessageState.MessageStateTurnedOn }
};

ICreatePatientMessages createPatientMessages = PatientDeviceMessageFactory.GetObject<ICreatePatientMessages>();
List<MessageValidationResult> results = createPatientMessages.ValidatePatientMessages(messages);
Console.WriteLine(string.Join(", ", results));
// Any result other than Valid exits with code 1 before anything is stored or written.
if (results.Exists(result => result != MessageValidationResult.Valid))
{
    return 1;
}

PatientMessageSet messageSet = new PatientMessageSet { Messages = messages, MessageInteraction = new MessageInteraction { PatientID = patientID } };
// The same messageSet goes to insertion and to sending, so the ID that insertion sets on its
// MessageInteraction is the one the send marks delivered and the last line reports.
int interactionID = createPatientMessages.InsertPatientMessages(messageSet, "SN-1", "clinician");
Console.WriteLine(PatientDeviceMessageFactory.GetObject<IProcessPatientMessages>().SendMessagesToMedia(patientID, messageSet, new MediaDescriptor { MediaPath = args[1] }, true));
Console.WriteLine(PatientDeviceMessageFactory.GetObject<IRetrievePatientMessages>().GetPatientMessagesInteraction(interactionID).DeliveryStatus);
return 0;
