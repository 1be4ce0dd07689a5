/*
 * Extends Customer with lists of its addresses and bank accounts, so one object carries the
 * customer and its children.
 */
using System.Collections.Generic;
using Database.Model.Contact;

namespace WebApi.Model.POS
{
    public class CustomerModel : Customer
    {
        public List<CustomerAddress> Addresses { get; set; }
        public List<CustomerBank> Banks { get; set; }
    }
}
