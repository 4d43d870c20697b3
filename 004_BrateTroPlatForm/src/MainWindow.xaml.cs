/*
 * Builds the platform's main window. The course panel is filled from the organisation clients that
 * a platform login left in Common, and the banner, support and problem lists are bound to data
 * fetched through DataTransform. One handler on gridRoot serves the minimise, maximise and close
 * images, and the top bar's label clicks switch tabs. Any course card can ask for the whole panel
 * to be rebuilt.
 */
using System.Windows;
using System.Windows.Controls;
using BrateTro.Service;

namespace BrateTro.PlatForm
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // A handler on the root catches the mouse-down of every element inside it, so
            // ImageMouseDown tells the images apart by element name.
            gridRoot.AddHandler(Image.MouseDownEvent, new RoutedEventHandler(ImageMouseDown));
            this.uCTop1.clickLable += new ClickMyLable(UCTop1_clickLable);
            // DragMove is called only while the left button is down, because it throws otherwise.
            this.Loaded += (sender, e) => { this.MouseDown += (o, args) => { if (args.LeftButton == System.Windows.Input.MouseButtonState.Pressed) { this.DragMove(); } }; };

            loadProjects();
            BannerInfo banner = DataTransform.loadBannerList(Service.Service.GetBannerList());
            // A null parse result or null Data leaves the banner list without a source instead of
            // throwing.
            if (banner != null && banner.Data != null)
            {
                this.lb_banner.ItemsSource = banner.Data.Data;
            }
            this.lb_support.ItemsSource = DataTransform.loadSupportList();
            this.lb_problem.ItemsSource = DataTransform.loadProblemList();
        }

        /// <summary>
        /// 检查平台更新
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            updateentity update = DataTransform.loadUpdataEntity();
            if (update != null && Common.NeedUpdate(update.Version, Common.g_version))
            {
                Common.showMsgInfo("发现新版本 " + update.Version + "，请更新！");
            }
        }

        /// <summary>
        /// 我的课程：每个机构客户端一个课程，无课程时显示空课程
        /// </summary>
        private void loadProjects()
        {
            this.wp_project.Children.Clear();
            // With no clients, a single card of Type 0 is shown, and no refresh handler is
            // attached to it.
            if (Common.g_Org_ClientList == null || Common.g_Org_ClientList.Count == 0)
            {
                UCProject empty = new UCProject();
                empty.projectItem.Type = 0;
                this.wp_project.Children.Add(empty);
                return;
            }
            foreach (Org_Client client in Common.g_Org_ClientList)
            {
                UCProject project = new UCProject();
                project.projectItem.M_Client = client;
                // A refresh from any card clears and recreates every card, rereading the current
                // Common.g_Org_ClientList.
                project.updatestatuseproject += new UpdateStatuseProject(Project_updatestatuseproject);
                this.wp_project.Children.Add(project);
            }
        }

        private void Project_updatestatuseproject(int type)
        {
            loadProjects();
        }

        private void UCTop1_clickLable(int type)
        {
            // Label types count from 1 and tab indexes from 0, so type 1 selects the first tab.
            this.tab_main.SelectedIndex = type - 1;
        }

        private void ImageMouseDown(object sender, RoutedEventArgs e)
        {
            switch ((e.OriginalSource as FrameworkElement)?.Name)
            {
                case "img_min":
                    this.WindowState = WindowState.Minimized;
                    break;
                case "img_max":
                    this.WindowState = this.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
                    break;
                case "img_close":
                    FrmMessage f = new FrmMessage();
                    f.uCExit1.Type = 1;
                    f.Text = "确定退出吗？";
                    // The flag is reset first, so the window closes only if the flag was set to
                    // true while the dialog was open.
                    Common.g_frmMessageFlag = false;
                    f.ShowDialog();
                    if (Common.g_frmMessageFlag)
                    {
                        Close();
                    }
                    break;
            }
        }
    }
}
