/*
 * Declares an internal class with no members beyond an empty constructor.
 */
using log4net;
using System.Collections.Concurrent;

namespace SELTEVIA.MelsecQ
{
    class LoggingQueue
    {
          public LoggingQueue()
        {
        }
    }
}
