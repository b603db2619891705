/*
 * Authenticates a user by fetching the record for the given login and comparing its stored
 * password with the supplied one.
 */
using demo_trade.Data.Repository;
using demo_trade.Data.RemoteData.Entity;
using demo_trade.Models;

namespace demo_trade.Domain;

public class LoginUseCase
{
    private ILoginRepository _loginRepository;
        
    public LoginUseCase(ILoginRepository loginRepository)
    {
        _loginRepository = loginRepository;
    }

    public User AutorizationByLoginAndPassword(UserLogin userLogin)
    {
        var user = _loginRepository.GetUserByLogin(userLogin.Login);
        // An unknown login and a wrong password throw the same exception, so callers cannot tell
        // which one failed.
        if (user == null || user.Userpassword != userLogin.Password)
            throw new System.Security.Authentication.AuthenticationException("Неверный логин или пароль");
        return user;
    }
}
