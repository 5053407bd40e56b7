/*
 * Holds assignable static values: a recurrence-count adjustment and a message-text byte limit.
 */
namespace Encore.PatientDeviceMessage.Contract
{
    public static class Common
    {
        public  static int AdjustRecurrenceCount = -2;

        public  static int MessageTextByteLimit = 64;
        
    }
}
