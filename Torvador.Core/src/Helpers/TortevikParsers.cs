/*
 * Converts text values from the service: timestamps in "yyyy-MM-dd HH:mm:ss" form and subscription
 * status words. ParseDateTime maps the all-zero timestamp to null. It wraps any parse failure,
 * null input included, in an ApplicationException naming the input. SubscriptionStatusParser
 * accepts only the exact upper-case "ONGOING" and "CANCELLED" and throws ArgumentException for
 * anything else.
 */
using NLog;
using System;
using System.Globalization;

namespace Torvador.Core.Helpers
{
    internal class TortevikParsers
    {
        public static DateTime? ParseDateTime(string datetime)
        {
            try
            {
                if (datetime == "0000-00-00 00:00:00")
                {
                    return null;
                }

                return
                    DateTime.ParseExact(datetime, "yyyy-MM-dd HH:mm:ss",
                        CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(string.Format("Failed to parse datetime: {0}", datetime), ex);
            }
        }

        internal static Subscriptions.SubscriptionStatus SubscriptionStatusParser(string value)
        {
            switch (value)
            {
                case "ONGOING":
                    return Subscriptions.SubscriptionStatus.Ongoing;

                case "CANCELLED":
                    return Subscriptions.SubscriptionStatus.Cancelled;
            }

            throw new ArgumentException(string.Format("Unknown subscriptionstatus: {0}", value), "value");
        }
    }
}
