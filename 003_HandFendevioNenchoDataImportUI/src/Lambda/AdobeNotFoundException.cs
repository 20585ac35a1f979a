/*
 * Exception the DDE client throws when the Adobe executable path, DDE service name or topic cannot
 * be read from the registry, optionally wrapping the registry error. The private constructor
 * supports deserialization of this Serializable type.
 */
using System;
using System.Runtime.Serialization;

namespace Hand.Fendevio.NenchoDataImport.UI.Lambda
{
    [Serializable]
    public class AdobeNotFoundException : Exception
    {
        public AdobeNotFoundException()
        {
        }

        public AdobeNotFoundException(string message) : base(message)
        {
        }

        public AdobeNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        private AdobeNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
