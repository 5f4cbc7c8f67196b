/*
 * Declares a leveled logging contract over six levels: trace, debug, info, warn, error and fatal.
 * Each level has a message overload, a message-and-exception overload and an is...Enabled query.
 * Messages are typed object and exceptions are System.Exception.
 */
using System;

namespace com.mysql.jdbc.log
{
	public interface Log
	{
		void logTrace(object obj);

        void logWarn(object obj);

        void logInfo(object obj);

        void logDebug(object obj);

        /// <summary>
        /// The enabled checks let callers skip building a message object when a level is off.
        /// </summary>
        bool isDebugEnabled();

        bool isErrorEnabled();

        bool isFatalEnabled();

        bool isInfoEnabled();

        bool isTraceEnabled();

        bool isWarnEnabled();

        void logDebug(object obj, global::System.Exception t);

        void logError(object obj);

        void logError(object obj, global::System.Exception t);

        void logFatal(object obj);

        void logFatal(object obj, global::System.Exception t);

        void logInfo(object obj, global::System.Exception t);

        void logTrace(object obj, global::System.Exception t);

        void logWarn(object obj, global::System.Exception t);
	}
}
