/*
 * Talks to the member service over HTTP GET to log users on, list their subscriptions and ask for
 * password mails. Logon is the shared step: it builds a query from escaped values, parses the JSON
 * reply and wraps its "code" and raw text in a LogonResult. GetAuthenticationTicket and
 * ValidateUser both call it. GetAuthenticationTicket, ListSubscriptions and SendPassword treat any
 * code other than AuthenticationReturnCode.Success as failure and rethrow every error as a
 * LogonException with the last code read. ValidateUser returns the outcome as a
 * UserValidationResult and records it in the audit trail.
 */
using Newtonsoft.Json.Linq;
using NLog;
using Torvador.Core.AuditTrail;
using Torvador.Core.Helpers;
using Torvador.Core.Subscriptions;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Torvador.Core.Authentication
{
    public class AuthenticationProvider
    {
        private static readonly Logger Logger = LogManager.GetLogger(typeof(AuthenticationProvider).FullName);

        public string GetAuthenticationTicket(string username, string password, string devicesserial, string deviceType)
        {
            Logger.Info("Starting GetAuthenticationTicket(username={0},password)", username);

            // int.MinValue means no code has been read yet, so a LogonException raised before the
            // reply is parsed carries int.MinValue instead of a service code.
            var errorCode = int.MinValue;
            var raw = string.Empty;

            try
            {
                LogonResult result = Logon(username, password, devicesserial, deviceType);
                var response = result.Response;
                raw = result.RawResponse;

                // A reply without a numeric "code" makes this cast throw, which ends up as a
                // LogonException like any other failure.
                errorCode = (int) response["code"];
                if (errorCode != AuthenticationReturnCode.Success)
                {
                    throw new ApplicationException("ErrorCode is not success (" + errorCode + ")");
                }

                // If the reply has no data object, the indexing throws, and the resulting
                // LogonException carries the success code 100.
                return ((string) response["data"]["secretKey"]);
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error GetAuthenticationTicket(username,password)", ex);

                // The ApplicationException thrown above for a non-success code is caught here too,
                // so every failure reaches the caller as a LogonException holding the code and the
                // raw reply text, or an empty string if no reply was read.
                throw new LogonException(
                    string.Format("Failed to logon user: username:{0} errorcode: {1} response:{2}", username, errorCode,
                        raw), errorCode, ex);
            }
            finally
            {
                Logger.Info("Done GetAuthenticationTicket(username,password)");
            }
        }

        public List<Subscription> ListSubscriptions(string secretKey, string username)
        {
            var errorCode = int.MinValue;
            var jsonRaw = string.Empty;
            var result = new List<Subscription>();

            try
            {
                // Both values are escaped, so characters such as & or = inside them cannot split
                // the query into extra parameters.
                var url = String.Format("http://member.service.example/ListSubscriptions?secretKey={0}&username={1}",
                    Escape(secretKey), Escape(username));

                // Plain GET with no credentials and a 5000 ms timeout.
                jsonRaw = HttpRequest.GetHtml(url, null, null, 5000);
                var json = JObject.Parse(jsonRaw);

                errorCode = (int) json["code"];

                if (errorCode != AuthenticationReturnCode.Success)
                {
                    throw new ApplicationException("Errorcode is not success");
                }

                // Orders without an expiry are skipped, so the list holds only subscriptions with
                // an Expires value; an empty orders array gives an empty list.
                foreach (var orderJToken in json["data"]["orders"])
                {
                    var order = Subscription.ParseToNew(orderJToken);

                    if (order.Expires == null)
                    {
                        continue;
                    }

                    result.Add(order);
                }

                return result;
            }
            catch (Exception ex)
            {
                // Unlike GetAuthenticationTicket, nothing is logged here before rethrowing; the
                // message includes the raw reply, or an empty string if the request itself failed.
                throw new LogonException(
                    string.Format("Failed to ListSubscriptions for username:{0} response: {1}", username, jsonRaw),
                    errorCode, ex);
            }
        }

        public bool SendPassword(string username)
        {
            var errorCode = int.MinValue;
            var jsonRaw = string.Empty;

            try
            {
                var url = "http://member.service.example/api/Service/SendPassword?username=" + Escape(username);
                jsonRaw = HttpRequest.GetHtml(url, null, null, 5000);
                JObject json = JObject.Parse(jsonRaw);

                errorCode = (int) json["code"];

                if (errorCode != AuthenticationReturnCode.Success)
                {
                    throw new ApplicationException("Errorcode is not success");
                }

                // Success is the only path that returns, so callers get either true or a
                // LogonException, never false.
                return true;
            }
            catch (Exception ex)
            {
                throw new LogonException(
                    string.Format("Failed to send password user: username:{0} errorcode: {1} response:{2}", username,
                        errorCode, jsonRaw), errorCode, ex);
            }
        }

        public UserValidationResult ValidateUser(string username, string password, string deviceserial, string devicetype)
        {
            Logger.Info("Starting ValidateUser(username={0},password)");

            var audit = new AuditLoggerProxy();
            // Exceptions from Logon itself, such as network or parse errors, are not caught here
            // and reach the caller directly.
            LogonResult logonResult = Logon(username, password, deviceserial, devicetype);

            // Both outcomes are audited, success at Information and failure at Error severity.
            if (logonResult.ResultCode == AuthenticationReturnCode.Success)
            {
                audit.Log("Logon successful. User - " + username, AuditEvent.Authentication, TraceEventType.Information);
            }
            else
            {
                audit.Log("Logon failed. User - " + username, AuditEvent.Authentication, TraceEventType.Error);
            }

            // ErrorMessage holds the whole raw JSON reply rather than a message text; on success
            // ErrorCode is 100.
            var result = new UserValidationResult
            {
                IsSuccess = logonResult.ResultCode == AuthenticationReturnCode.Success,
                ErrorCode = logonResult.ResultCode,
                ErrorMessage = logonResult.RawResponse
            };
            Logger.Info("Done ValidateUser(username,password)");
            return result;
        }

        /// <summary>
        /// The result is returned whatever the code is; only a failed request, unparsable JSON or a
        /// missing or non-numeric "code" make this method throw.
        /// </summary>
        internal LogonResult Logon(string username, string password, string deviceserial, string devicetype)
        {
            Logger.Info("Starting Logon(username={0},password)", username);

            var url = "http://member.service.example/api/Service/Logon?username={0}&password={1}&deviceserial={2}&devicetype={3}";
            var urlFormatted = string.Format(url, Escape(username), Escape(password), Escape(deviceserial), Escape(devicetype));

            var jsonRaw = HttpRequest.GetHtml(urlFormatted, null, null, 5000);
            var json = JObject.Parse(jsonRaw);

            var errorCode = (int) json["code"];

            var logonResult = new LogonResult(errorCode, json, jsonRaw);

            Logger.Info("Done Logon(username,password)");
            return logonResult;
        }

        private static string Escape(string value)
        {
            // Null becomes an empty string because Uri.EscapeDataString throws on null; for
            // example "a b&c" becomes "a%20b%26c".
            return Uri.EscapeDataString(value ?? string.Empty);
        }

        public class AuthenticationReturnCode
        {
            /// <summary>
            /// The value of the service's "code" field that means the call succeeded.
            /// </summary>
            public const int Success = 100;
        }
    }

    /// <summary>
    /// Bundles one logon reply: ResultCode is the parsed "code", Response the parsed JSON and
    /// RawResponse the text it came from.
    /// </summary>
    public class LogonResult
    {
        public LogonResult(int errorCode, JObject jsonResponse, string raw)
        {
            ResultCode = errorCode;
            Response = jsonResponse;
            RawResponse = raw;
        }

        public string RawResponse { get; set; }
        public JObject Response { get; set; }
        public int ResultCode { get; set; }
    }

    public class UserValidationResult
    {
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool IsSuccess { get; set; }
    }
}
