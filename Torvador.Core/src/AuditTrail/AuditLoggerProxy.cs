/*
 * Sends audit records to a remote service whose base address comes from the AuditTrailServiceUrl
 * app setting. The two public Log overloads pass their arguments to the internal one. It builds a
 * JSON object with the message, severity, application name, numeric event, process-wide session id
 * and details, and posts it to the service's Log method. A reply whose status is "failed" is
 * written to the local error file through LogService. Any exception from the post is logged and
 * swallowed, so callers do not see delivery failures.
 */
using Newtonsoft.Json.Linq;
using NLog;
using Torvador.Core.Helpers;
using Torvador.Core.Json;
using Torvador.Core.Logging;
using System;
using System.Configuration;
using System.Diagnostics;

namespace Torvador.Core.AuditTrail
{
    public class AuditLoggerProxy
    {
        private static readonly Logger Logger = LogManager.GetLogger(typeof(AuditLoggerProxy).FullName);
        private static readonly string LogServiceMethod = "Log";
        private static readonly string ServiceUrlKey = "AuditTrailServiceUrl";

        /// <summary>
        /// The exception's Message becomes the audit message and its full ToString text, stack
        /// trace included, becomes the details, always at Error severity.
        /// </summary>
        public void Log(Exception ex, AuditEvent auditEvent)
        {
            if (ex == null)
            {
                throw new ArgumentNullException("ex");
            }
            Log(ex.Message, ex.ToString(), auditEvent, TraceEventType.Error);
        }

        public void Log(string message, AuditEvent auditEvent, TraceEventType severity = TraceEventType.Information)
        {
            // An empty string, not null, is sent as details when the caller gives none.
            Log(message, string.Empty, auditEvent, severity);
        }

        internal void Log(string message, string details, AuditEvent auditEvent, TraceEventType severity = TraceEventType.Information)
        {
            Logger.Info("Starting Log(message={0},details={1},auditEvent={2},severity={3})", message, details, auditEvent, severity);

            // The URI is built before the try block, so a missing or malformed setting throws to
            // the caller instead of being logged and swallowed.
            var uri = new Uri(ConfigurationManager.AppSettings[ServiceUrlKey] + "/" + LogServiceMethod);
            var json = new JObject(
                new JProperty("message", message),
                new JProperty("severity", severity),
                new JProperty("application", Configuration.ApplicationName),
                new JProperty("event", (int) auditEvent),
                new JProperty("sessionId", Session.Id.ToString()),
                new JProperty("details", details));

            try
            {
                var jsonresponse = HttpRequest.PostJson(uri, json);
                // A missing status yields an empty string, which does not count as a failure; only
                // an explicit "failed", in any letter case, is reported.
                var status = jsonresponse["status"].SafeValue(string.Empty);
                if (status.Equals("failed", StringComparison.InvariantCultureIgnoreCase))
                {
                    LogService.LogError("Failed to audit. Response - " + jsonresponse);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error in Log(message,details,auditEvent,severity)", ex);
            }


            Logger.Info("Done Log(message,details,auditEvent,severity)");
        }
    }
}
