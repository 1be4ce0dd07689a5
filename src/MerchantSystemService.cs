/*
 * Reads the merchant's modules, menus and submenus through three GET calls on the injected
 * IWebApiExecuter, each returning the deserialized list. The caller's token is passed into each
 * call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WebApi.Repo;
using WebApi.Repo.ApiClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using WebApi.Model.POS;
using System.Text.Json;
using Database.Model.System;

namespace WebApi.Repo
{
    public class MerchantSystemService : IMerchantSystemService
    {
        private readonly IWebApiExecuter webApiExecuter;

        public MerchantSystemService(IWebApiExecuter webApiExecuter)
        {
            this.webApiExecuter = webApiExecuter;
        }

        public async Task<IEnumerable<SystemModule>> GetMerchantModules(string token)
        {
            return await webApiExecuter.InvokeGet<IEnumerable<SystemModule>>("api/MerchantSystem/GetMerchantModules", token);
        }
        public async Task<IEnumerable<SystemScreen>> GetMerchantMenu(string token)
        {
            // The route name is plural (GetMerchantMenus), unlike the method name, so the two must
            // be changed together.
            return await webApiExecuter.InvokeGet<IEnumerable<SystemScreen>>("api/MerchantSystem/GetMerchantMenus", token);
        }
        public async Task<IEnumerable<SystemScreen>> GetMerchantSubMenu(string token)
        {
            return await webApiExecuter.InvokeGet<IEnumerable<SystemScreen>>("api/MerchantSystem/GetMerchantSubMenus", token);
        }
    }
}
