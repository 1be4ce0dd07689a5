// Signs in, prints the merchant's name, adds a customer and lists the customers.
// Usage: dotnet run --project example -- BASE_URL SUBDOMAIN EMAIL PASSWORD CUSTOMER_NAME
using System;
using System.Net.Http;
using WebApi.Model.POS;
using WebApi.Repo;
using WebApi.Repo.ApiClient;

var executer = new WebApiExecuter(args[0], new HttpClient());
var merchantApi = new MerchantApiService(executer);

var token = await merchantApi.MerchantLogin(args[1], args[2], args[3]);
var merchant = await merchantApi.GetMerchantDetail(token);
Console.WriteLine("Merchant: " + merchant.Name);

await merchantApi.AddCustomer(new CustomerModel { Name = args[4] }, token);
var customers = await merchantApi.GetCustomers("", 1, 20, token);
foreach (var customer in customers.Items)
{
    Console.WriteLine("Customer: " + customer.Name);
}
Console.WriteLine("Total: " + customers.TotalCount);
