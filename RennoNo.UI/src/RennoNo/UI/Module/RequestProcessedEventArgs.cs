/*
 * Event data that pairs a processed request with its response, both untyped and fixed at
 * construction.
 */
using System;

namespace RennoNo.UI.Module
{
    public class RequestProcessedEventArgs : EventArgs
    {
        public object Request { get; private set; }

        public object Response { get; private set; }

        public RequestProcessedEventArgs(object request, object response)
        {
            Request = request;
            Response = response;
        }
    }
}
