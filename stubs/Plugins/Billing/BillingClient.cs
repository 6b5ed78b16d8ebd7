// Stand-in for the store's billing service: it lists no products, so nothing can be bought or
// paid. Only a test's own call to ListProduct makes it list one.
using System;
using System.Collections.Generic;
using LitJson;

namespace Billing
{
    public static class BillingClient
    {
        static readonly Dictionary<string, JsonData> products = new Dictionary<string, JsonData>();

        /// <summary>
        /// The listed products' details as a JSON object keyed by product id ("{}" when none).
        /// </summary>
        public static string QuerySkuDetails()
        {
            var all = new JsonData();
            all.SetJsonType(JsonType.Object);
            foreach (var p in products) all[p.Key] = p.Value;
            string json = all.ToJson();
            Console.Error.WriteLine("billing: querySkuDetails -> " + json);
            return json;
        }

        public static void ListProduct(string sku, string detailsJson)
        {
            products[sku] = JsonMapper.ToObject(detailsJson);
        }
    }
}
