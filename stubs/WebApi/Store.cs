// Part of the stand-in for the web API (see Program.cs): the records it holds in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace WebApi.Stub
{
    /// <summary>
    /// Records of each kind as JSON objects in key order: documents by docKey, the others by id.
    /// The rooms of a shop and the addresses and banks of a customer are records of their own,
    /// saved from the parent's list and joined back into it on get. What leaves the store is a copy.
    /// </summary>
    public class Store
    {
        private static readonly string[] DocumentKinds = { "SalesInvoice", "SalesOrder", "SalesQuotation", "StockAdjustment", "StockReceived" };
        private static readonly Dictionary<string, (string List, string Kind, string ParentKey)[]> Children = new Dictionary<string, (string, string, string)[]>
        {
            ["Customer"] = new[] { ("addresses", "CustomerAddress", "customerId"), ("banks", "CustomerBank", "customerId") },
            ["POSShop"] = new[] { ("rooms", "POSRoom", "shopId") },
        };
        private readonly Dictionary<string, SortedDictionary<int, JsonObject>> kinds = new Dictionary<string, SortedDictionary<int, JsonObject>>();
        private readonly Dictionary<string, int> lastKeys = new Dictionary<string, int>();
        private readonly Dictionary<string, int> tokens = new Dictionary<string, int>();

        public JsonObject Merchant { get; set; }

        public Store(JsonObject seed)
        {
            Merchant = seed["Merchant"].AsObject();
            foreach (var pair in seed.Where(p => p.Value is JsonArray))
            {
                foreach (var record in pair.Value.AsArray())
                {
                    All(pair.Key)[(int)record[KeyName(pair.Key)]] = record.DeepClone().AsObject();
                }
            }
        }

        public SortedDictionary<int, JsonObject> All(string kind)
        {
            if (!kinds.TryGetValue(kind, out var records))
            {
                kinds[kind] = records = new SortedDictionary<int, JsonObject>();
            }
            return records;
        }

        public JsonArray List(string kind, Func<JsonObject, bool> keep)
        {
            return new JsonArray(All(kind).Values.Where(keep).Select(r => r.DeepClone()).ToArray());
        }

        /// <summary>
        /// "blank_data_xxxx" is the client's search for all; any other search keeps the records
        /// one of whose text fields holds it, case aside. pageIndex counts from 1.
        /// </summary>
        public JsonObject Page(string kind, string search, int pageIndex, int pageSize, Func<JsonObject, bool> keep)
        {
            var matches = All(kind).Values.Where(r => keep(r) && (search == "blank_data_xxxx" || r.Any(p =>
                p.Value is JsonValue value && value.GetValueKind() == JsonValueKind.String
                && value.GetValue<string>().Contains(search, StringComparison.OrdinalIgnoreCase)))).ToList();
            var items = matches.Skip((pageIndex - 1) * pageSize).Take(pageSize).Select(r => r.DeepClone()).ToArray();
            return new JsonObject { ["items"] = new JsonArray(items), ["totalCount"] = matches.Count };
        }

        public JsonObject Get(string kind, int key)
        {
            if (!All(kind).TryGetValue(key, out var stored))
            {
                return null;
            }
            var record = stored.DeepClone().AsObject();
            foreach (var child in ChildrenOf(kind))
            {
                record[child.List] = List(child.Kind, r => (int)r[child.ParentKey] == key);
            }
            return record;
        }

        /// <summary>
        /// Adds the record under the next key of its kind, or replaces the one with its key; null
        /// when that key is unknown. The items of its child lists are saved with its key.
        /// </summary>
        public JsonObject Save(string kind, JsonObject body, bool add)
        {
            var keyName = KeyName(kind);
            var records = All(kind);
            int key = add ? NextKey(kind) : (int)body[keyName];
            if (!records.ContainsKey(key) && !add)
            {
                return null;
            }
            var record = body.DeepClone().AsObject();
            record[keyName] = key;
            foreach (var child in ChildrenOf(kind))
            {
                if (record[child.List] is JsonArray items)
                {
                    foreach (var item in items)
                    {
                        item[child.ParentKey] = key;
                        Save(child.Kind, item.AsObject(), !All(child.Kind).ContainsKey((int)item["id"]));
                    }
                }
                record.Remove(child.List);
            }
            records[key] = record;
            return Get(kind, key);
        }

        public bool Remove(string kind, int key)
        {
            return All(kind).Remove(key);
        }

        public string SignIn(int userId)
        {
            var token = Guid.NewGuid().ToString();
            tokens[token] = userId;
            return token;
        }

        /// <summary>
        /// The stored user that the token was given to, or null.
        /// </summary>
        public JsonObject UserOf(string token)
        {
            if (token != null && tokens.TryGetValue(token, out var id) && All("MerchantUser").TryGetValue(id, out var user))
            {
                return user;
            }
            return null;
        }

        private static string KeyName(string kind)
        {
            return DocumentKinds.Contains(kind) ? "docKey" : "id";
        }

        private static (string List, string Kind, string ParentKey)[] ChildrenOf(string kind)
        {
            return Children.TryGetValue(kind, out var children) ? children : Array.Empty<(string, string, string)>();
        }

        private int NextKey(string kind)
        {
            return lastKeys[kind] = Math.Max(lastKeys.GetValueOrDefault(kind), All(kind).Keys.LastOrDefault()) + 1;
        }
    }
}
