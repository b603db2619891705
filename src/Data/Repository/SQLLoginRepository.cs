/*
 * Looks up users by login through a context the repository creates and owns, and disposing the
 * repository disposes that context.
 */
using System;
using System.Linq;
using demo_trade.Data.RemoteData.Entity;

namespace demo_trade.Data.Repository;

public class SQLLoginRepository : ILoginRepository
{
    private TradeContext _tradeContext;

    public SQLLoginRepository()
    {
        _tradeContext = new TradeContext();
    }

    public void Dispose()
    {
        _tradeContext.Dispose();
        GC.SuppressFinalize(this);
    }

    public User? GetUserByLogin(string login)
    {
        // Matches the login exactly and returns null when no user has it.
        return _tradeContext.Users.Where(user => user.Userlogin == login).FirstOrDefault();
    }
}
