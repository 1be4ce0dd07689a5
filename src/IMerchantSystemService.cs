/*
 * Declares token-based reads of the modules, menu screens and sub-menu screens for a merchant,
 * each returning a sequence.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Database.Model.Contact;
using Database.Repo.Model;
using Database.Model.System;

namespace WebApi.Repo
{
    public interface IMerchantSystemService
    {
        Task<IEnumerable<SystemModule>> GetMerchantModules(string token);
        Task<IEnumerable<SystemScreen>> GetMerchantMenu(string token);
        Task<IEnumerable<SystemScreen>> GetMerchantSubMenu(string token);
    }
}
