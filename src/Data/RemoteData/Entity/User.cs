/*
 * A user account row: name parts, login and password, and the Userrole foreign key with its Role
 * navigation, as configured in TradeContext.
 */
namespace demo_trade.Data.RemoteData.Entity;

public partial class User
{
    public int Userid { get; set; }

    public string Usersurname { get; set; } = null!;

    public string Username { get; set; } = null!;

    /// <summary>
    /// Optional, unlike the other name parts, which are non-null strings.
    /// </summary>
    public string? Userpatronymic { get; set; }

    public string Userlogin { get; set; } = null!;

    public string Userpassword { get; set; } = null!;

    public int Userrole { get; set; }

    public virtual Role UserroleNavigation { get; set; } = null!;
}
