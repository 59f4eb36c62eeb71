/*
 * Runs Torvador.Core's public calls once each and prints what comes back: configuration check,
 * user validation, ticket, subscription list, password send, a wrong-password attempt and one
 * audit entry. The ticket from GetAuthenticationTicket is the input of ListSubscriptions, so those
 * two must stay in this order.
 */
using System;
using Torvador.Core;
using Torvador.Core.AuditTrail;
using Torvador.Core.Authentication;

namespace TorvadorCoreExample
{
    /// <summary>
    /// Calls Torvador.Core's own public calls once each and prints what comes back.
    /// Usage: TorvadorCoreExample.exe [username password serial deviceType]
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Arguments are positional, and each missing one falls back to the built-in demo
            // value. Passing only a user name therefore keeps the demo password, serial and device
            // type.
            string username = args.Length > 0 ? args[0] : "demo";
            string password = args.Length > 1 ? args[1] : "demo123";
            string serial = args.Length > 2 ? args[2] : "012345";
            string deviceType = args.Length > 3 ? args[3] : "CD101";

            Configuration.Validate();
            Console.WriteLine("Configuration is valid for {0}", Configuration.ApplicationName);

            var provider = new AuthenticationProvider();
            UserValidationResult validation = provider.ValidateUser(username, password, serial, deviceType);
            Console.WriteLine("ValidateUser({0}): success={1}, code={2}", username, validation.IsSuccess, validation.ErrorCode);

            // CoreLibraryTests shows a 32-character ticket on success and a LogonException on
            // failure. Bad credentials therefore end the run here, uncaught.
            string ticket = provider.GetAuthenticationTicket(username, password, serial, deviceType);
            Console.WriteLine("Ticket: {0}", ticket);

            var subscriptions = provider.ListSubscriptions(ticket, username);
            Console.WriteLine("Subscriptions: {0}", subscriptions.Count);
            foreach (var subscription in subscriptions)
                Console.WriteLine("  {0}", subscription);

            Console.WriteLine("SendPassword({0}): {1}", username, provider.SendPassword(username));

            try
            {
                // A suffix makes the password wrong. Against the test service the caught ErrorCode
                // is 101.
                provider.GetAuthenticationTicket(username, password + "-wrong", serial, deviceType);
            }
            catch (LogonException ex)
            {
                Console.WriteLine("Wrong password: LogonException, code {0}", ex.ErrorCode);
            }

            // The audit entry keeps the exception message and names the exception type in its
            // details.
            new AuditLoggerProxy().Log(new InvalidOperationException("Example exception"), AuditEvent.UnhandledException);
            Console.WriteLine("Audited an exception");
        }
    }
}
