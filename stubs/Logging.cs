// Stand-in for the maker's logging: one line a call on standard error.
using System;
using Zentevik.DorlelioMip.Private.Base.Utilities.Logging;

namespace Zentevik.DorlelioMip.Private.Base.Utilities.Logging
{
    public class BaseLogEvent
    {
        public int Oid { get; private set; }
        public int SubId { get; private set; }
        public string Name { get; private set; }

        public BaseLogEvent Init(int oid, int subId, string name)
        {
            Oid = oid;
            SubId = subId;
            Name = name;
            return this;
        }
    }
}

namespace Zentevik.DorlelioNm.Generic.Utilities
{
    public static class LogUtil
    {
        public static void LogInfo(BaseLogEvent logEvent, string message)
        {
            Log("INFO", logEvent, message);
        }

        public static void LogFatalError(BaseLogEvent logEvent, string message)
        {
            Log("FATAL", logEvent, message);
        }

        private static void Log(string level, BaseLogEvent logEvent, string message)
        {
            Console.Error.WriteLine("{0} {1} {2}: {3}", level, logEvent.Oid, logEvent.Name, message);
        }
    }
}
