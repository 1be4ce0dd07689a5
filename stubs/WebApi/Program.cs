// A stand-in for the point-of-sale web API that the services of src/ call; not the real server.
// It answers each route that src/ calls, on records held in memory (see Store.cs), seeded from
// seed.json at start. SendEmail writes its receipt line to the console in place of a mail server.
// Start: dotnet run --project stubs/WebApi -- --urls http://127.0.0.1:5080
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Handler = System.Func<string[], System.Text.Json.Nodes.JsonObject, System.Text.Json.Nodes.JsonObject, Microsoft.AspNetCore.Http.IResult>;

namespace WebApi.Stub
{
    public class Program
    {
        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        /// <summary>
        /// Routes are "VERB Controller/Action"; the path segments after the action, unescaped, are
        /// the handler's arguments, and a POST or PUT body its JSON object.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var store = new Store(JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json"))).AsObject());
            var routes = new Dictionary<string, Handler>();

            IResult Error(int status, string message) => Results.Text(message, "text/plain", null, status);
            IResult NotFound(string kind) => Error(404, "No " + kind + " has that key.");
            IResult Found(string kind, JsonObject record) => record == null ? NotFound(kind) : Results.Json(record);
            IResult Done(string kind, bool done) => done ? Results.Ok() : NotFound(kind);
            IResult ByEmail(string kind, string email)
            {
                var match = store.All(kind).Values.FirstOrDefault(r => Same(r["email"], email));
                return match == null ? Results.Text("null", "application/json") : Results.Json(store.Get(kind, (int)match["id"]));
            }

            void Crud(string controller, string kind, string list, string byId, string add, string update, string delete)
            {
                void Route(string verb, string action, Handler handler)
                {
                    if (action != null)
                    {
                        routes[verb + " " + controller + "/" + action] = handler;
                    }
                }
                // A fourth list segment, as in GetStockAdjustmentByPage, keeps only the cancelled (1) or the open (0).
                Route("GET", list, (a, body, user) => Results.Json(store.Page(kind, a[0], int.Parse(a[1]), int.Parse(a[2]),
                    r => a.Length < 4 || (bool)r["isCancelled"] == (a[3] == "1"))));
                Route("GET", byId, (a, body, user) => Found(kind, store.Get(kind, int.Parse(a[0]))));
                Route("POST", add, (a, body, user) => Results.Json(store.Save(kind, body, true)));
                Route("PUT", update, (a, body, user) => Done(kind, store.Save(kind, body, false) != null));
                Route("DELETE", delete, (a, body, user) => Done(kind, store.Remove(kind, int.Parse(a[0]))));
            }

            void Cancel(string route, string kind)
            {
                routes["PUT " + route] = (a, body, user) =>
                {
                    if (!store.All(kind).TryGetValue((int)body["docKey"], out var record))
                    {
                        return NotFound(kind);
                    }
                    record["isCancelled"] = true;
                    record["cancelReason"] = (string)body["reason"];
                    return Results.Ok();
                };
            }

            IResult SaveOrder(JsonObject body, bool add)
            {
                var order = store.Save("POSOrder", body, add);
                return order == null ? NotFound("POSOrder")
                    : Results.Json(new JsonObject { ["id"] = (int)order["id"], ["message"] = "Order " + order["orderNo"] + " is saved." });
            }

            routes["GET Merchant/MerchantLogin"] = (a, body, user) =>
            {
                var match = store.All("MerchantUser").Values.FirstOrDefault(u => Same(u["email"], a[1]) && (string)u["password"] == a[2]);
                return Same(store.Merchant["subdomain"], a[0]) && match != null
                    ? Results.Json(store.SignIn((int)match["id"])) : Error(401, "The subdomain, email or password is wrong.");
            };
            routes["GET Merchant/GetMerchantDetail"] = (a, body, user) => Results.Json(store.Merchant.DeepClone());
            routes["PUT Merchant/UpdateMerchant"] = (a, body, user) =>
            {
                store.Merchant = body;
                return Results.Ok();
            };
            routes["GET Merchant/GetMerchantUserDetail"] = (a, body, user) => Results.Json(user.DeepClone());
            routes["PUT Merchant/MerchantChangePassword"] = (a, body, user) =>
            {
                if ((string)user["password"] != (string)body["oldPassword"])
                {
                    return Error(400, "The old password is wrong.");
                }
                user["password"] = (string)body["newPassword"];
                return Results.Ok();
            };
            routes["GET Merchant/CheckMerchantEmailIsExists"] = (a, body, user) => ByEmail("MerchantUser", a[0]);
            routes["GET Merchant/CheckCustomerEmailIsExists"] = (a, body, user) => ByEmail("Customer", a[0]);
            Crud("Merchant", "MerchantUser", "GetMerchantUsers", "GetMerchantUserById", "AddMerchantUser", "UpdateMerchantUser", "DeleteMerchantUser");
            Crud("Merchant", "Customer", "GetCustomers", "GetCustomerById", "AddCustomer", "UpdateCustomer", "DeleteCustomer");
            Crud("Merchant", "CustomerAddress", null, "GetCustomerAddressById", "AddCustomerAddress", "UpdateCustomerAddress", "DeleteCustomerAddress");
            Crud("Merchant", "CustomerBank", null, "GetCustomerBankById", "AddCustomerBank", "UpdateCustomerBank", "DeleteCustomerBank");

            routes["GET MerchantSystem/GetMerchantModules"] = (a, body, user) => Results.Json(store.List("SystemModule", r => true));
            routes["GET MerchantSystem/GetMerchantMenus"] = (a, body, user) => Results.Json(store.List("SystemScreen", r => (int)r["parentId"] == 0));
            routes["GET MerchantSystem/GetMerchantSubMenus"] = (a, body, user) => Results.Json(store.List("SystemScreen", r => (int)r["parentId"] != 0));

            Crud("POSSales", "POSSession", "GetPOSSessions", null, "AddPOSSession", "UpdatePOSSession", null);
            Crud("POSSales", "POSShop", null, "GetPOSById", "AddPOS", "UpdatePOS", null);
            Crud("POSSales", "POSTable", null, null, "AddTable", "UpdateTable", "DeleteTable");
            Crud("POSSales", "POSPaymentMethod", "GetPaymentMethodsByPage", "GetPaymentMethodById", "AddPaymentMethod", "UpdatePaymentMethod", "DeletePaymentMethod");
            Crud("POSSales", "POSLoyaltyProgram", "GetLoyaltyProgramsByPage", "GetLoyaltyProgramById", "AddLoyaltyProgram", "UpdateLoyaltyProgram", "DeleteLoyaltyProgram");
            Crud("POSSales", "POSProductCategory", "GetPOSProductCategories", null, null, null, null);
            routes["GET POSSales/GetPOSes"] = (a, body, user) => Results.Json(store.List("POSShop", r => true));
            routes["PUT POSSales/DeletePOS"] = (a, body, user) => Done("POSShop", store.Remove("POSShop", (int)body["id"]));
            routes["GET POSSales/GetRooms"] = (a, body, user) => Results.Json(store.List("POSRoom", r => (int)r["shopId"] == int.Parse(a[0])));
            routes["GET POSSales/GetTables"] = (a, body, user) => Results.Json(store.List("POSTable", r => (int)r["roomId"] == int.Parse(a[0])));
            routes["GET POSSales/GetAllTables"] = (a, body, user) => Results.Json(store.List("POSTable", r => true));
            routes["GET POSSales/GetPaymentMethods"] = (a, body, user) => Results.Json(store.List("POSPaymentMethod", r => true));

            Crud("POSOrder", "POSOrder", "GetPOSOrders", "GetPOSOrderById", null, null, null);
            routes["POST POSOrder/AddPOSOrder"] = (a, body, user) => SaveOrder(body, true);
            routes["PUT POSOrder/UpdatePOSOrder"] = (a, body, user) => SaveOrder(body, false);
            routes["POST POSOrder/SendEmail"] = (a, body, user) =>
            {
                var order = store.Get("POSOrder", (int)body["orderId"]);
                if (order == null)
                {
                    return NotFound("POSOrder");
                }
                if (string.IsNullOrEmpty((string)body["email"]))
                {
                    return Error(400, "An email address is required.");
                }
                var line = "Receipt of order " + order["orderNo"] + " sent to " + body["email"];
                Console.WriteLine(line);
                return Results.Json(line);
            };

            Crud("Sales", "SalesInvoice", "GetSalesInvoices", "GetSalesInvoiceById", "AddSalesInvoice", "UpdateSalesInvoice", null);
            Crud("Sales", "SalesOrder", "GetSalesOrders", "GetSalesOrderById", "AddSalesOrder", "UpdateSalesOrder", null);
            Crud("Sales", "SalesQuotation", "GetSalesQuotations", "GetSalesQuotationById", "AddSalesQuotation", "UpdateSalesQuotation", null);
            Cancel("Sales/CancelSalesInvoice", "SalesInvoice");
            Cancel("Sales/CancelSalesOrder", "SalesOrder");
            Cancel("Sales/CancelSalesQuotation", "SalesQuotation");

            Crud("Stock", "StockItem", "GetProductItems", "GetProductItemById", "AddProductItem", "UpdateProductItem", null);
            Crud("Stock", "POSProductCategory", null, "GetPOSCategoryById", "AddPOSCategory", "UpdatePOSCategory", null);
            routes["PUT Stock/DeletePOSCategory"] = (a, body, user) => Done("POSProductCategory", store.Remove("POSProductCategory", (int)body["id"]));
            Crud("Stock", "UOMCategory", "GetUOMCategoryByPage", "GetUOMCategoryById", "AddUOMCategory", "UpdateUOMCategory", "DeleteUOMCategoryById");
            Crud("Stock", "StockAdjustment", "GetStockAdjustmentByPage", "GetStockAdjustmentById", "AddStockAdjustment", "UpdateStockAdjustment", null);
            Crud("Stock", "StockReceived", "GetStockReceivedByPage", "GetStockReceivedById", "AddStockReceived", "UpdateStockReceived", null);
            Cancel("Stock/CancelStockAdjustment", "StockAdjustment");
            Cancel("Stock/CancelStockReceived", "StockReceived");
            Crud("Stock", "StockLocation", "GetStockLocationByPage", "GetStockLocationById", "AddStockLocation", "UpdateStockLocation", "DeleteStockLocationById");

            var app = WebApplication.Create(args);
            app.Map("/api/{**path}", async (HttpContext context) =>
            {
                // The raw target keeps an escaped '/' in a search apart from the path's own.
                var path = context.Features.Get<IHttpRequestFeature>().RawTarget.Split('?')[0].Trim('/');
                var segments = path.Split('/').Select(Uri.UnescapeDataString).ToArray();
                var name = context.Request.Method + " " + string.Join("/", segments.Skip(1).Take(2));
                if (segments.Length < 3 || !routes.TryGetValue(name, out var route))
                {
                    return Error(404, "No route answers " + context.Request.Method + " /" + path);
                }
                var body = HttpMethods.IsPost(context.Request.Method) || HttpMethods.IsPut(context.Request.Method)
                    ? JsonNode.Parse(await new StreamReader(context.Request.Body).ReadToEndAsync()).AsObject() : null;
                lock (store)
                {
                    var user = store.UserOf(context.Request.Headers["token"]);
                    if (user == null && segments[2] != "MerchantLogin")
                    {
                        return Error(401, "The token header is missing or was not given out by MerchantLogin.");
                    }
                    return route(segments.Skip(3).ToArray(), body, user);
                }
            });
            return app;
        }

        private static bool Same(JsonNode node, string text)
        {
            return string.Equals((string)node, text, StringComparison.OrdinalIgnoreCase);
        }
    }
}
