/*
 * Student login page that loads its XAML layout and overrides the base page's invalid-login error
 * key.
 */
using FenvaTix.App.Base.Views.Login;

namespace FenvaTix.App.Student.Views.Login
{
    public partial class LoginPage : LoginPageBase
    {
        public LoginPage()
        {
            InitializeComponent();
        }

        public override string LoginInvalidErrorKey { get => "DC3_Login_Error_Invalid"; }
    }
}
