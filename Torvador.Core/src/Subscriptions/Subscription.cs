/*
 * Builds a subscription record from a JSON token by reading fixed keys into string properties and
 * passing the expiry and status strings through TortevikParsers. ToString prints all six
 * properties on one line.
 */
using Newtonsoft.Json.Linq;
using Torvador.Core.Helpers;
using System;

namespace Torvador.Core.Subscriptions
{
    public class Subscription
    {
        /// <summary>
        /// Converts a json element to a subscription model
        /// </summary>
        public static Subscription ParseToNew(JToken json)
        {
            var subscription = new Subscription();

            // ParseToNew is the only way in to the private mapping, so it always starts from a
            // fresh instance.
            subscription.ParseToSelf(json);

            return subscription;
        }

        private void ParseToSelf(JToken json)
        {
            // A missing key yields a null JToken, which the explicit string cast turns into a null
            // string.
            OrderNumber = (string)json["order"];
            Product = (string)json["product"];
            Serienumber = (string)json["serienumber"];
            Map = (string)json["map"];
            Expires = TortevikParsers.ParseDateTime((string)json["expires"]);
            Status = TortevikParsers.SubscriptionStatusParser((string)json["status"]);
        }

        public string Product { get; set; }

        public string Serienumber { get; set; }

        public string Map { get; set; }

        public DateTime? Expires { get; set; }

        public override string ToString()
        {
            return string.Format("Product: {0}, Serienumber: {1}, Map: {2}, Expires: {3}, OrderNumber: {4}, Status: {5}", Product, Serienumber, Map, Expires, OrderNumber, Status);
        }

        public string OrderNumber { get; set; }

        public SubscriptionStatus Status { get; set; }
    }
}
