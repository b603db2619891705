/*
 * Role entity with an integer key, an optional name, and the users assigned to it.
 */
using System.Collections.Generic;

namespace demo_trade.Data.RemoteData.Entity;

public partial class Role
{
    public int Roleid { get; set; }

    public string? Rolename { get; set; } = null!;

    public virtual ICollection<User> Users { get; set; } = new List<User>();
}
