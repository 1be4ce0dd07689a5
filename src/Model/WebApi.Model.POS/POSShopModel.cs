/*
 * Extends POSShop with the list of its rooms, each a POSRoom.
 */
using System.Collections.Generic;
using Database.Model.POS;

namespace WebApi.Model.POS
{
    public class POSShopModel : POSShop
    {
        public List<POSRoom> Rooms { get; set; }
    }
}
