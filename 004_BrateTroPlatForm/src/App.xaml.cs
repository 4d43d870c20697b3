/*
 * At startup, reads the API address from the app settings and shows the platform login dialog
 * modally. The main window opens only when that dialog's login control reports success, and
 * closing the main window then ends the application; otherwise the application shuts down.
 */
using System.Configuration;
using System.Windows;

namespace BrateTro.PlatForm
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Service.Service.ApiPath = ConfigurationManager.AppSettings["ApiPath"];

            //平台登录
            LogInFrm login = new LogInFrm();
            login.Type = 2;
            login.ShowDialog();
            if (login.uCLogIn_T11.IsLogin)
            {
                MainWindow main = new MainWindow();
                this.MainWindow = main;
                this.ShutdownMode = ShutdownMode.OnMainWindowClose;
                main.Show();
            }
            else
            {
                this.Shutdown();
            }
        }
    }
}
