// Stand-in for the host tool's SDK (SelvoVan.AlarmWatchManagerAPI), which cannot be had here:
// only the types that the plug-in names.
using System;

namespace SelvoVan.AlarmWatchManagerAPI
{
    public delegate void GetEventQueuesResponseReceivedEvent(object sender, EventArgs e);

    public class ServerValidationEventArgs : EventArgs
    {
    }
}
