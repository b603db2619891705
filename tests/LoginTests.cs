/*
 * Drives the login screen through MainWindowViewModel's router: the right login and password open
 * the client catalogue with the user loaded, either wrong field keeps the login view with one
 * error text, and the guest command opens the guest catalogue. Commands are started with
 * Execute().Subscribe(), since a ReactiveCommand does nothing until it is subscribed. Assertions
 * look at the router's current view model to see where navigation ended.
 */
using System;
using demo_trade.Models;
using demo_trade.ViewModels;
using ReactiveUI;
using Xunit;

// The tests share the seeded database, and some of them write to it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace demo_trade.Tests;

public class LoginTests
{
    /// <summary>
    /// A new main window view model must start on the login view; both are returned so tests can
    /// follow the navigation.
    /// </summary>
    private static (MainWindowViewModel, LoginViewModel) StartOnLogin()
    {
        var main = new MainWindowViewModel();
        return (main, Assert.IsType<LoginViewModel>(main.Router.GetCurrentViewModel()));
    }

    [Fact]
    public void RightLoginAndPasswordReachClientCatalogue()
    {
        var (main, login) = StartOnLogin();
        login.UserLogin = new UserLogin { Login = "client", Password = "client" };
        login.LoginCommand.Execute().Subscribe();

        var catalogue = Assert.IsType<ClientProductViewModel>(main.Router.GetCurrentViewModel());
        // The user loaded from the seeded database is handed to the catalogue.
        Assert.Equal("Петров", catalogue.AutorizedUser.Usersurname);
        // On success the error message is empty, not null.
        Assert.Empty(login.ErrorMessage);
    }

    [Theory]
    [InlineData("client", "wrong")]
    [InlineData("nobody", "client")]
    public void WrongCredentialsStayOnLoginWithOneMessage(string userLogin, string password)
    {
        var (main, login) = StartOnLogin();
        login.UserLogin = new UserLogin { Login = userLogin, Password = password };
        login.LoginCommand.Execute().Subscribe();

        // Same, not just the same type, shows that no navigation took place at all.
        Assert.Same(login, main.Router.GetCurrentViewModel());
        // The message doesn't tell an unknown login from a wrong password.
        Assert.Equal("Неверный логин или пароль", login.ErrorMessage);
    }

    [Fact]
    public void GuestReachesGuestCatalogue()
    {
        var (main, login) = StartOnLogin();
        login.GuestCommand.Execute().Subscribe();

        // The guest path needs no credentials.
        Assert.IsType<GuestProductViewModel>(main.Router.GetCurrentViewModel());
    }
}
