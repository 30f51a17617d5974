/*
 * Raised by App when the location service has connected.
 */
using System;

namespace Location.Droid
{
    public class ServiceConnectedEventArgs : EventArgs
    {
    }
}
