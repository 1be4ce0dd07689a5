/*
 * Adds no members; it gives UOMCategory a name under WebApi.Model.POS.
 */
using Database.Model.Inventory;

namespace WebApi.Model.POS
{
    public class UOMCategoryModel : UOMCategory
    {
    }
}
