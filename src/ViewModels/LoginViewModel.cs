/*
 * Login screen logic: authorizes the entered login and password through LoginUseCase and on
 * success routes to the client product list with that user, while the guest command routes to the
 * guest product list with no user. A failed login stays on this screen and shows the exception
 * message.
 */
using System;
using System.Reactive;
using demo_trade.Data.Repository;
using demo_trade.Domain;
using demo_trade.Models;
using ReactiveUI;

namespace demo_trade.ViewModels
{
    public class LoginViewModel:ViewModelBase, IRoutableViewModel
    {
        public LoginViewModel(IScreen  screen, ILoginRepository loginRepository)
        {
            _loginUseCase = new LoginUseCase(loginRepository);
            HostScreen = screen;
            LoginCommand = ReactiveCommand.Create(() =>
            {
                try
                {
                    // Reads the backing field behind the UserLogin property, so edits bound to its
                    // Login and Password are seen here.
                    var user = _loginUseCase.AutorizationByLoginAndPassword(_userLogin);
                    HostScreen.Router.Navigate.Execute(new ClientProductViewModel(HostScreen, new SQLProductRepository(), user));

                }
                catch (Exception e)
                {
                    // Any exception from authorization or navigation becomes the error text.
                    ErrorMessage = e.Message;
                }
            });

            GuestCommand = ReactiveCommand.Create(() =>
            {
                HostScreen.Router.Navigate.Execute(new GuestProductViewModel(HostScreen, new SQLProductRepository()));
            });
        }
        
        private LoginUseCase _loginUseCase;
        public string ErrorMessage { get => _errorMessage; set => this.RaiseAndSetIfChanged(ref _errorMessage, value); }
        public UserLogin UserLogin { get => _userLogin; set => this.RaiseAndSetIfChanged(ref _userLogin, value); }
        public ReactiveCommand<Unit, Unit> LoginCommand { get; }
        public ReactiveCommand<Unit, Unit> GuestCommand { get; }

        public IScreen HostScreen { get; }
        private string _errorMessage = String.Empty;
        private UserLogin _userLogin = new();
        /// <summary>
        /// A new GUID per instance gives each pushed screen its own route segment.
        /// </summary>
        public string UrlPathSegment { get; } = Guid.NewGuid().ToString();
    }
}
