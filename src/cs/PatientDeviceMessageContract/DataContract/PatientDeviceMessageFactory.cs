/*
 * Resolves the patient device message service interfaces to implementations through a
 * BAFactoryBase subclass. GetObject<T> forwards to one shared factory instance, whose
 * RegisterSupportedTypes maps each of three interfaces to a class name in the
 * Encore.PatientDeviceMessage assembly.
 */
using System.Collections.Generic;
using System.Reflection;
using Encore.BusinessAreas.Infrastructure.Contracts;

namespace Encore.PatientDeviceMessage.Contract
{
    public class PatientDeviceMessageFactory
    {

        /// <summary>
        /// Created once when the type is initialized and shared by every caller of GetObject.
        /// </summary>
        private static PatientDeviceMessageBAFactory _patientMessagesBAFactory = new PatientDeviceMessageBAFactory();

        public static T GetObject<T>()
        {
            return _patientMessagesBAFactory.GetObject<T>();
        }

    }

    internal class PatientDeviceMessageBAFactory : BAFactoryBase
    {
        /// <summary>
        /// Assembly and class names are plain strings, so renaming or moving an implementing class
        /// is not caught by the compiler. Each new interface needs its own yielded definition here.
        /// </summary>
        protected override IEnumerable<BAFactoryBase.TypeDefinition> RegisterSupportedTypes()
        {
            yield return new BAFactoryBase.TypeDefinition()
            {
                AssemblyName = "Encore.PatientDeviceMessage",
                ClassName = "Encore.PatientDeviceMessage.BW.RetrievePatientMessagesBW",
                Interface = typeof(IRetrievePatientMessages)
            };
            yield return new BAFactoryBase.TypeDefinition()
            {
                AssemblyName = "Encore.PatientDeviceMessage",
                ClassName = "Encore.PatientDeviceMessage.BW.ProcessPatientMessagesBW",
                Interface = typeof(IProcessPatientMessages)
            };
            yield return new BAFactoryBase.TypeDefinition()
            {
                AssemblyName = "Encore.PatientDeviceMessage",
                ClassName = "Encore.PatientDeviceMessage.BW.CreatePatientMessagesBW",
                Interface = typeof(ICreatePatientMessages)
            };
        }

    }
}
