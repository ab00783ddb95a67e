/*
 * An exception for an expired login that offers the standard set of constructors, including the
 * serialization one.
 */
namespace NordaDor.Exceptions
{
    [Serializable]
    public class LoginExpiredException : Exception
    {
        public LoginExpiredException(){ }
        public LoginExpiredException(string message) : base(message) { }
        public LoginExpiredException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Rebuilds the exception from SerializationInfo during deserialization.
        /// </summary>
        protected LoginExpiredException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
