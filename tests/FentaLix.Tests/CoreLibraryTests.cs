/*
 * Exercises AuthenticationProvider and AuditLoggerProxy against a service reached through
 * TestSupport.Post. xUnit builds a new instance for each test, so the constructor and Dispose post
 * /test/reset before and after every test. That keeps seeded subscriptions and audit entries from
 * one test out of the next. Results are read back through /test/audit and compared field by field.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Torvador.Core;
using Torvador.Core.AuditTrail;
using Torvador.Core.Authentication;
using Xunit;

namespace FentaLix.Tests
{
    /// <summary>Torvador.Core's own calls against the member service and audit trail stand-ins.</summary>
    public class CoreLibraryTests : IDisposable
    {
        private readonly AuthenticationProvider provider = new AuthenticationProvider();

        public CoreLibraryTests()
        {
            TestSupport.Post("/test/reset", "{}");
        }

        public void Dispose()
        {
            TestSupport.Post("/test/reset", "{}");
        }

        /// <summary>
        /// Returns the entries logged since the last reset, in logging order.
        /// ValidateUser_AuditsSuccessAndFailure checks them by index.
        /// </summary>
        private static JArray AuditEntries()
        {
            return (JArray)JObject.Parse(TestSupport.Post("/test/audit"))["entries"];
        }

        [Fact]
        public void GetAuthenticationTicket_GivesTheSecretKeyOrALogonExceptionWithTheCode()
        {
            // A valid login gives a 32-character ticket. A wrong password throws rather than
            // returning an empty ticket, and the exception carries code 101.
            Assert.Equal(32, provider.GetAuthenticationTicket("demo", "demo123", "012345", "CD101").Length);

            var ex = Assert.Throws<LogonException>(() => provider.GetAuthenticationTicket("demo", "wrong", "012345", "CD101"));
            Assert.Equal(101, ex.ErrorCode);
        }

        [Fact]
        public void ValidateUser_AuditsSuccessAndFailure()
        {
            Assert.True(provider.ValidateUser("demo", "demo123", "012345", "CD101").IsSuccess);
            // ValidateUser reports the failure in its result instead of throwing, with the same
            // code 101 that GetAuthenticationTicket puts in its exception.
            UserValidationResult failed = provider.ValidateUser("demo", "wrong", "012345", "CD101");
            Assert.False(failed.IsSuccess);
            Assert.Equal(101, failed.ErrorCode);

            new AuditLoggerProxy().Log(new InvalidOperationException("Broken"), AuditEvent.UnhandledException);

            JArray entries = AuditEntries();
            // Each ValidateUser call, success or failure, adds one entry naming the user. The Log
            // call adds a third entry whose message is the exception's own.
            Assert.Equal(new[] { "Logon successful. User - demo", "Logon failed. User - demo", "Broken" }, entries.Select(e => (string)e["message"]));
            Assert.All(entries, e => Assert.Equal("FentaLix", (string)e["application"]));
            Assert.Equal((int)AuditEvent.Authentication, (int)entries[1]["event"]);
            Assert.Equal((int)AuditEvent.UnhandledException, (int)entries[2]["event"]);
            Assert.Contains("InvalidOperationException", (string)entries[2]["details"]);
        }

        [Fact]
        public void ListSubscriptions_ListsTheUsersSubscriptionsThatHaveAnExpiry()
        {
            // Three subscriptions are seeded: two for demo and one for another user. One of demo's
            // has an all-zero expiry. Only CC20 may come back, which checks both the user filter
            // and that a zero expiry counts as none.
            TestSupport.Post("/test/subscriptions", "{\"username\":\"demo\",\"serienumber\":\"012345\",\"map\":\"CC20\",\"expires\":\"2027-12-31 23:59:00\"}");
            TestSupport.Post("/test/subscriptions", "{\"username\":\"demo\",\"serienumber\":\"012345\",\"map\":\"CC10\",\"expires\":\"0000-00-00 00:00:00\"}");
            TestSupport.Post("/test/subscriptions", "{\"username\":\"kari\",\"serienumber\":\"054321\",\"map\":\"AG\",\"expires\":\"2027-12-31 23:59:00\"}");
            string ticket = provider.GetAuthenticationTicket("demo", "demo123", "012345", "CD101");

            var subscription = Assert.Single(provider.ListSubscriptions(ticket, "demo"));
            Assert.Equal("CC20", subscription.Map);
            Assert.Equal("012345", subscription.Serienumber);
            // The expiry string "2027-12-31 23:59:00" comes back parsed as a DateTime down to the
            // minute.
            Assert.Equal(new DateTime(2027, 12, 31, 23, 59, 0), subscription.Expires);

            // An unknown ticket throws LogonException rather than giving an empty list.
            Assert.Throws<LogonException>(() => provider.ListSubscriptions("not-a-ticket", "demo"));
        }

        [Fact]
        public void SendPassword_IsAcceptedForAKnownUserOnly()
        {
            Assert.True(provider.SendPassword("demo"));
            // An unknown user is reported by exception, not by false, so a caller must catch
            // LogonException.
            Assert.Throws<LogonException>(() => provider.SendPassword("nobody"));
        }
    }
}
