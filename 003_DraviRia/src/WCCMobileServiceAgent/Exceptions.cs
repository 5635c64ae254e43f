using System;

namespace WCCMobileServiceAgent.Exceptions
{
    /// <summary>
    /// Base of the service errors; the message is the text meant for the user.
    /// </summary>
    public class WCCServiceException : Exception
    {
        public WCCServiceException(string message) : base(message) { }
    }

    /// <summary>Invalid credentials (HTTP 401).</summary>
    public class WCCLoginException : WCCServiceException
    {
        public WCCLoginException(string message) : base(message) { }
    }

    /// <summary>The token has expired.</summary>
    public class WCCSessionException : WCCServiceException
    {
        public WCCSessionException(string message) : base(message) { }
    }

    /// <summary>The service refused the request with a message (HTTP 4xx).</summary>
    public class WCCInvalidResponseException : WCCServiceException
    {
        public WCCInvalidResponseException(string message) : base(message) { }
    }

    /// <summary>The service could not be reached.</summary>
    public class WCCInternetException : WCCServiceException
    {
        public WCCInternetException(string message) : base(message) { }
    }

    /// <summary>The answer was empty where data was expected.</summary>
    public class WCCNotAvailableException : WCCServiceException
    {
        public WCCNotAvailableException(string message) : base(message) { }
    }
}
