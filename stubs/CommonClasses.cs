// Stand-in for the host tool's SDK (SelvoVan.CommonClasses), which cannot be had here: only the
// members that the plug-in calls.
using System;
using System.Threading;

namespace SelvoVan.CommonClasses
{
    public delegate void GenericDelegate();

    public static class EventsHelper
    {
        /// <summary>
        /// Calls each handler of the delegate with the arguments on a thread-pool thread.
        /// </summary>
        public static void FireAsync(Delegate del, object[] args)
        {
            if (del == null)
            {
                return;
            }
            foreach (Delegate handler in del.GetInvocationList())
            {
                ThreadPool.QueueUserWorkItem(state => handler.DynamicInvoke(args));
            }
        }
    }

    /// <summary>
    /// A message that the host shows to the user as it is.
    /// </summary>
    public class EventsHelperPassThroughException : Exception
    {
        public EventsHelperPassThroughException(string message) : base(message)
        {
        }
    }
}
