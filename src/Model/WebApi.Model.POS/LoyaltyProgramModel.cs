/*
 * Adds no members; it gives POSLoyaltyProgram a name under WebApi.Model.POS.
 */
using Database.Model.POS;

namespace WebApi.Model.POS
{
    public class LoyaltyProgramModel : POSLoyaltyProgram
    {
    }
}
