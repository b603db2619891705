/*
 * Contract for finding a user account by its login; null means no account matched.
 */
using demo_trade.Data.RemoteData.Entity;

namespace demo_trade.Data.Repository;

public interface ILoginRepository
{
    User? GetUserByLogin(string login);
}
