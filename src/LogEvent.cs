/*
 * Declares the log event id and name under which the wrapper's info and fatal messages are
 * written.
 */
using Zentevik.DorlelioMip.Private.Base.Utilities.Logging;

namespace Zentevik.RennoTec.Private.Services.HybridCalsService
{
    public sealed class LogEvent : BaseLogEvent
    {
        internal const int OID = 700182;
        internal static BaseLogEvent HybridCalsServiceEvent = new LogEvent().Init(OID, 0, "HybridCalsService");
    }
}
