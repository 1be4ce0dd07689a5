/*
 * Carries the old and new passwords for a merchant user's password change.
 */
namespace WebApi.Model.POS
{
    public class MerchantUserChangePassword
    {
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
