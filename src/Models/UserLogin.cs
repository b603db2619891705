/*
 * Login and password entered on the login screen for authorization.
 */
namespace demo_trade.Models;

public class UserLogin
{
    public string Login { get; set; }
    public string Password { get; set; }
}
