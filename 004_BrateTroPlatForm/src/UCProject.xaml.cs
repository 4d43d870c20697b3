/*
 * Course cards for a WPF launcher. Each UCProjectItem shows one Service.Org_Client and picks a
 * layout state from Common.checkProjectStatus. A button click downloads the full package or an
 * upgrade package from Common.g_Oss_PreFix joined with the client's file path. Clicks store the
 * card's client in Common.g_Org_Client and set Common.g_download_statuse, which blocks a second
 * download on any card until completion resets it to 0. Bytes are copied on a thread-pool thread,
 * and progress goes back through the dispatcher to SetProgressBar, whose completion step unzips,
 * writes the version into project.ini and raises updatestatuse, which UCProject relays.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BrateTro.PlatForm
{
    /// <summary>
    /// Raised by UCProjectItem with 1 after a full install and 2 after an upgrade finishes, in both
    /// cases only for clients whose Type is 1.
    /// </summary>
    public delegate void UpdateStatuse(int type);
    /// <summary>
    /// Same signature as UpdateStatuse; UCProject raises it to pass its item's value on unchanged.
    /// </summary>
    public delegate void UpdateStatuseProject(int type);

    /// <summary>
    /// UCProject.xaml 的交互逻辑
    /// </summary>
    public partial class UCProject : UserControl
    {
        /// <summary>
        /// Fed only by the hosted projectItem; this control raises it from no other source.
        /// </summary>
        public event UpdateStatuseProject updatestatuseproject;

        public UCProject()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the projectItem instance being
            // subscribed to.
            this.projectItem.updatestatuse += new UpdateStatuse(ProjectItem_updatestatuse);
        }

        private void ProjectItem_updatestatuse(int type)
        {
            // Passes the status code straight through, so handlers receive the same 1 or 2 the
            // item raised.
            this.updatestatuseproject(type);
        }
    }

    /// <summary>
    /// UCProjectItem.xaml 的交互逻辑
    /// </summary>
    public partial class UCProjectItem : UserControl
    {
        /// <summary>
        /// Layout state last given through Type: 1 download, 2 start class, 3 start class plus
        /// update, anything else the empty-course placeholder.
        /// </summary>
        private int type = 0;
        /// <summary>
        /// Client shown by this card; Btn_start_Click and Btn_update_Click copy it into
        /// Common.g_Org_Client, which the download path reads.
        /// </summary>
        private Service.Org_Client m_client = null;
        public event UpdateStatuse updatestatuse;
        /// <summary>
        /// Setting this re-lays out the card at once through setposition, so left_add and top_add
        /// must already hold their final values.
        /// </summary>
        public int Type
        {
            get {
                return this.type;
            }
            set
            {
                this.type = value;
                setposition(this.type);
            }
        }

        /// <summary>
        /// Setting this fills the card from the client and, when checkProjectStatus gives a state
        /// other than -1, re-lays it out, replacing any layout set earlier through Type.
        /// </summary>
        public Service.Org_Client M_Client
        {
            get
            {
                return this.m_client;
            }
            set
            {
                this.m_client = value;
                iniInfo(this.m_client);
            }
        }

        /// <summary>
        /// Offsets added to every fixed margin in setposition; with the defaults of 20 the cover
        /// image lands at Left 48, Top 50.
        /// </summary>
        public double left_add = 20;
        public double top_add = 20;
        /// <summary>
        /// Paths kept from DownloadHttpFile so the completion step in SetProgressBar, which runs
        /// later on the UI thread, knows which archive to unzip and where.
        /// </summary>
        private string m_save_url = string.Empty;
        private string m_unzip_path = string.Empty;

        public  UCProjectItem()
        {
            InitializeComponent();
            // The background image is loaded only at run time; in the designer the card keeps its
            // XAML background.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                setBackimg(1);
            }
        }

        /// <summary>
        /// Type 0 gives the hover background 矩形0.png and any other value the resting 矩形1.png; the
        /// mouse handlers below switch between the two.
        /// </summary>
        private void setBackimg(int type)
        {
            if(type == 0)
            {
                ImageBrush myBrush = new ImageBrush();
                myBrush.ImageSource = Common.getImageSourceByString("矩形0.png");
                //设置背景图片填充是伸缩变换填充；
                myBrush.Stretch = Stretch.Fill;
                this.Background = myBrush;
            }
            else
            {
                ImageBrush myBrush = new ImageBrush();
                myBrush.ImageSource = Common.getImageSourceByString("矩形1.png");
                //设置背景图片填充是伸缩变换填充；
                myBrush.Stretch = Stretch.Fill;
                this.Background = myBrush;
            }
            
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            setBackimg(0);
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            setBackimg(1);
        }

        /// <summary>
        /// 设置控件位置
        /// </summary>
        private void setposition(int type)
        {

            // Thickness is a struct, so each Margin assignment takes a copy and mg can be reused;
            // only Left and Top are set, Right and Bottom stay 0.
            Thickness mg = new Thickness();
            mg.Left = 28 + left_add;
            mg.Top = 30 + top_add;
            this.img_project.Margin = mg;
            mg.Left = 28 + left_add;
            mg.Top = 210 + top_add;
            this.lb_project_name.Margin = mg;
            mg.Left = 28 + left_add;
            mg.Top = 244 + top_add;
            this.btn_start.Margin = mg;
            mg.Left = 28 + left_add;
            mg.Top = 244 + top_add;
            // The progress bar occupies the same spot as btn_start; the download handlers hide one
            // and show the other.
            this.pbDown.Margin = mg;
            this.pbDown.Width = 160;
            this.pbDown.Height = 34;
            mg.Left = 28 + left_add;
            mg.Top = 290 + top_add;
            this.lb_user.Margin = mg;
            mg.Left = 28 + left_add;
            mg.Top = 318 + top_add;
            this.sp1.Margin = mg;
            mg.Left = 28 + left_add;
            mg.Top = 331 + top_add;
            this.tb_project.Margin = mg;
            // Example for type 3 with offset 20: btn_start at Left 48 and 98 wide ends at 146, and
            // the 60-wide update button at Left 148 ends at 208, leaving a 2-pixel gap.
            if (type == 1)
            {
                this.btn_start.Width = 160;
                this.btn_start.Content = "下载";
                this.btn_start.Background = Common.getBrush("#218BFF");
                this.btn_update.Visibility = Visibility.Hidden;
                this.lb_desc.Visibility = Visibility.Hidden;
                this.btn_course.Visibility = Visibility.Hidden;
            }
            else if (type == 2)
            {
                this.btn_start.Width = 160;
                this.btn_start.Content = "开始上课";
                this.btn_start.Background = Common.getBrush("#28CD41");
                this.btn_update.Visibility = Visibility.Hidden;
                this.lb_desc.Visibility = Visibility.Hidden;
                this.btn_course.Visibility = Visibility.Hidden;
            }
            else if(type == 3)
            {
                this.btn_start.Width = 98;
                this.btn_start.Content = "开始上课";
                this.btn_start.Background = Common.getBrush("#28CD41");
                this.btn_update.Width = 60;
                this.btn_update.Background = Common.getBrush("#FF6E6D");
                this.btn_update.Content = "更新";
                mg.Left = 128 + left_add;
                mg.Top = 244 + top_add;
                this.btn_update.Margin = mg;
                this.btn_update.Visibility = Visibility.Visible;
                this.lb_desc.Visibility = Visibility.Hidden;
                this.btn_course.Visibility = Visibility.Hidden;
            }
            else
            {
                // Any state other than 1 to 3, including 0, switches to the empty-course look:
                // placeholder cover, lb_desc and btn_course shown, every other text and button
                // hidden.
                this.img_project.Source = Common.getImageSourceByString("空课程.png");
                this.lb_desc.Visibility = Visibility.Visible;
                mg.Left = 45 + left_add;
                mg.Top = 210 + top_add;
                this.lb_desc.Margin = mg;
                mg.Left = 28 + left_add;
                mg.Top = 244 + top_add;
                this.btn_course.Margin = mg;
                this.btn_course.Visibility = Visibility.Visible;
                this.lb_project_name.Visibility = Visibility.Hidden;
                this.btn_update.Visibility = Visibility.Hidden;
                this.lb_user.Visibility = Visibility.Hidden;
                this.sp1.Visibility = Visibility.Hidden;
                this.tb_project.Visibility = Visibility.Hidden;
                this.btn_start.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// 初始化存储实例信息
        /// </summary>
        /// <param name="org"></param>
        private void iniInfo(Service.Org_Client org)
        {
            // A null client leaves the card as it was.
            if (org != null)
            {
                if(!string.IsNullOrEmpty(org.Cover_Pic))
                {
                    // new Uri(string) throws UriFormatException for a relative address, so
                    // Cover_Pic has to be an absolute URI.
                    this.img_project.Source = new BitmapImage(new Uri(org.Cover_Pic));
                }
                else
                {
                    this.img_project.Source = Common.getImageSourceByString("空课程.png");
                }
                
                this.lb_project_name.Content = org.Name;
                this.tb_project.Text = org.SubHead;
                // Login state comes from the shared Common.g_Project_LoginUser, so every card
                // shows the same user.
                if(string.IsNullOrEmpty(Common.g_Project_LoginUser))
                {
                    this.lb_user.Content = "未登陆: -";
                    this.lb_user.Foreground = Common.getBrush("#9A9DA4");
                }
                else
                {
                    this.lb_user.Content = "已登陆: " + Common.g_Project_LoginUser;
                    this.lb_user.Foreground = Common.getBrush("#28CD41");
                }
                // -1 leaves the current layout untouched; any other value is passed to setposition
                // as a layout state.
                int flag = Common.checkProjectStatus(org);
                if (flag != -1)
                {
                    setposition(flag);
                }
            }
        }

        /// <summary>
        /// Status 1 starts the full download; for 2 or 3 this handler only shows the login dialog
        /// and refreshes the user label; other states change nothing beyond Common.g_Org_Client.
        /// </summary>
        private void Btn_start_Click(object sender, RoutedEventArgs e)
        {
            //下载中的课程仍用Common.g_Org_Client和Common.Project，先判断再替换
            if(Common.g_download_statuse != 0)
            {
                Common.showMsgInfo("安装程序正在运行！");
                return;
            }
            int flag = Common.checkProjectStatus(m_client);
            // Set before branching, so every click made while no download runs replaces the shared
            // client, even when the flag leads to no action.
            Common.g_Org_Client = m_client;
            if (flag == 1)
            {
                this.pbDown.Visibility = Visibility.Visible;
                this.lb_downcourse.Visibility = this.Visibility;
                this.btn_start.Visibility = Visibility.Hidden;
                // The card switches to progress view before the request is sent; download then
                // sets g_download_statuse to 1.
                download(1);
            }
            else if (flag == 2 || flag == 3)
            {
                LogInFrm logininfrm = new LogInFrm();
                logininfrm.uCLogIn_T11.LoginType = 1;
                // ShowDialog blocks until the login window closes, so the label below reflects
                // whatever state it left in Common.g_Project_LoginUser.
                logininfrm.ShowDialog();
                if (string.IsNullOrEmpty(Common.g_Project_LoginUser))
                {
                    this.lb_user.Content = "未登陆: -";
                    this.lb_user.Foreground = Common.getBrush("#9A9DA4");
                }
                else
                {
                    this.lb_user.Content = "已登陆: " + Common.g_Project_LoginUser;
                    this.lb_user.Foreground = Common.getBrush("#28CD41");
                }
            }
        }

        /// <summary>
        /// Type 1 fetches File_Url plus File_Name into the course folder BaseDirectory\Exe_Path\;
        /// type 2 fetches Upgrade_File_Url plus Upgrade_File_Name into its updatefile subfolder.
        /// The status flag is set before the request, and SetProgressBar reads it to choose the
        /// matching completion steps.
        /// </summary>
        private void download(int type)
        {
            // Common.Project is reloaded from project.ini for this client's Type and Sub_Num; its
            // Exe_Path picks the target folder here and is read again by writeVersion and the
            // upgrade merge.
            Common.Project = Common.loadproject(System.AppDomain.CurrentDomain.BaseDirectory + "\\project.ini", Common.g_Org_Client.Type, Common.g_Org_Client.Sub_Num);
            string unzippath = string.Empty;
            string localpath = string.Empty;
            string ossdownload = string.Empty;
            if (Common.g_Org_Client != null)
            {
                if (type == 1)
                {
                    Common.g_download_statuse = 1;
                    // Parts are joined with no separator added: File_Url "c/" and File_Name
                    // "x.zip" give g_Oss_PreFix + "c/x.zip".
                    ossdownload = Common.g_Oss_PreFix + Common.g_Org_Client.File_Url + Common.g_Org_Client.File_Name;
                    unzippath = System.AppDomain.CurrentDomain.BaseDirectory + "\\"+Common.Project.Exe_Path+"\\";
                    if (!System.IO.Directory.Exists(localpath))
                    {
                        System.IO.Directory.CreateDirectory(unzippath);
                    }
                    // The archive is saved inside the same folder it will be unzipped into.
                    localpath = unzippath + Common.g_Org_Client.File_Name;
                }
                else if(type==2)
                {
                    Common.g_download_statuse = 2;
                    ossdownload = Common.g_Oss_PreFix + Common.g_Org_Client.Upgrade_File_Url + Common.g_Org_Client.Upgrade_File_Name;
                    unzippath = System.AppDomain.CurrentDomain.BaseDirectory + "\\" + Common.Project.Exe_Path + "\\updatefile\\";
                    if (!System.IO.Directory.Exists(unzippath))
                    {
                        System.IO.Directory.CreateDirectory(unzippath);
                    }
                    localpath = unzippath + Common.g_Org_Client.Upgrade_File_Name;
                }
                // Returns once the response headers arrive; the body is copied in the background,
                // so this method ends before the file is complete.
                DownloadHttpFile(ossdownload, localpath, unzippath);
            }
           
           
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="http_url">下载路径</param>
        /// <param name="save_url">文件地址</param>
        /// <param name="unzip_path">解压目录</param>  
        public void DownloadHttpFile(string http_url, string save_url, string unzip_path)
        {
            // Stored before the request so the later completion step uses this call's paths.
            m_save_url = save_url;
            m_unzip_path = unzip_path;
            try
            {
                WebRequest request = WebRequest.Create(http_url);
                // GetResponse runs on the calling thread, the UI thread for the button handlers,
                // and blocks until the server answers.
                WebResponse response = request.GetResponse();
                if (response == null)
                    return;
                // ContentLength becomes the progress maximum; completion in SetProgressBar fires
                // only when the running byte count reaches exactly this value.
                pbDown.Maximum = response.ContentLength;
                // The copy runs on a pool thread, and pbDown is touched from there only through
                // its dispatcher.
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback((obj) =>
                {
                    Stream netStream = response.GetResponseStream();
                    Stream fileStream = new FileStream(save_url, FileMode.Create);
                    // Each read returns at most 1024 bytes; a read returning 0 marks the end of
                    // the stream and ends the loop.
                    byte[] read = new byte[1024];
                    long progressBarValue = 0;
                    int realReadLen = netStream.Read(read, 0, read.Length);
                    try
                    {
                        while (realReadLen > 0)
                        {
                            fileStream.Write(read, 0, realReadLen);
                            progressBarValue += realReadLen;
                            // BeginInvoke queues without waiting and the dispatcher runs queued
                            // updates in order, so the last one, carrying the full byte count,
                            // triggers completion on the UI thread.
                            pbDown.Dispatcher.BeginInvoke(new ProgressBarSetter(SetProgressBar), progressBarValue);
                            realReadLen = netStream.Read(read, 0, read.Length);
                        }
                    }
                    catch (Exception)
                    {
                        realReadLen = 0;
                        MessageBox.Show("当前网络异常,请重新登录！");
                        // Any read or write error ends the whole process after the message, not
                        // just the download.
                        System.Environment.Exit(0);
                    }
                    finally
                    {
                        // Runs on the pool thread after the last progress update was queued, so
                        // the file can still be open when the completion step begins.
                        netStream.Close();
                        fileStream.Close();
                    }
                }), null);
            }
            catch
            {
                // A failure while creating the request or getting the response also terminates the
                // application.
                MessageBox.Show("当前网络异常,请重新登录！");
                System.Environment.Exit(0);
            }

        }
        /// <summary>
        /// 判断http文件是否存在
        /// </summary>
        /// <param name="http_file_url">http url地址</param>
        /// <returns>true存在，false不存在</returns>
        private bool HttpFileExist(string http_file_url)
        {
            WebResponse response = null;
            bool result = false;
            try
            {
                Uri uri = new Uri(http_file_url);
                WebRequest webReq = WebRequest.Create(uri);
                response = webReq.GetResponse();
                result = response != null;
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                if (response != null)
                {
                    // The response is closed in every case so its connection is released.
                    response.Close();
                }
            }

            return result;
        }
        #region 必需
        public delegate void ProgressBarSetter(double value);
        /// <summary>
        /// Runs on the UI thread once per queued chunk. Above 98 percent the label switches from a
        /// percentage to an installing message; for example 51,200 of 102,400 bytes shows "下载50% "
        /// during a full download or "更新50% " during an upgrade.
        /// </summary>
        public void SetProgressBar(double value)
        {
            //设置进度条的值value
            pbDown.Value = value;
            String progress = Math.Round(value / pbDown.Maximum * 100, 0).ToString();
            if (value / pbDown.Maximum > 0.98)
            {
                if (Common.g_download_statuse == 1)
                {
                    this.lb_downcourse.Content = "正在安装";
                }
                else if(Common.g_download_statuse == 2)
                {
                    this.lb_downcourse.Content = "正在安装更新";
                }
                
            }
            else
            {
                if (Common.g_download_statuse == 1)
                {
                    this.lb_downcourse.Content = "下载" + progress + "% ";
                }
                else if (Common.g_download_statuse == 2)
                {
                    this.lb_downcourse.Content = "更新" + progress + "% ";
                }
            }
            // Completion fires only when value equals Maximum exactly, and only once per download,
            // since g_download_statuse is reset to 0 at the end of this block.
            if (value / pbDown.Maximum == 1)
            {
                if(Common.g_download_statuse == 1)
                {
                    if (File.Exists(m_save_url))
                    {
                        // Pauses the UI thread one second before unzipping; the pool thread closes
                        // the file stream only after queuing this last update.
                        System.Threading.Thread.Sleep(1000);
                        Common.UnZip(m_save_url, m_unzip_path);
                    }
                    // The version is written even when the archive file was not found.
                    writeVersion();
                    System.IO.File.Delete(m_save_url);
                    // File.Delete does nothing for an absent file, so archives the package lacks
                    // are tolerated; the named archives are removed after UnZip.
                    System.IO.File.Delete(m_unzip_path + "\\img.zip");
                    if(File.Exists(m_unzip_path + "\\package.zip"))
                    {
                        System.IO.File.Delete(m_unzip_path + "\\package.zip");
                        if (File.Exists(m_unzip_path + "\\package\\res.zip"))
                        {
                            System.IO.File.Delete(m_unzip_path + "\\package\\res.zip");
                        }
                        if(File.Exists(m_unzip_path + "\\package\\res\\guide.zip"))
                        {
                            System.IO.File.Delete(m_unzip_path + "\\package\\res\\guide.zip");
                        }
                        // i runs from 1 to 16, so les1.zip through les16.zip are checked; a
                        // les17.zip would stay.
                        for (int i = 1; i < 17; i++)
                        {
                            if (File.Exists(m_unzip_path + "\\package\\res\\les" + i.ToString() + ".zip"))
                            {
                                System.IO.File.Delete(m_unzip_path + "\\package\\res\\les" + i.ToString() + ".zip");
                            }
                        }
                    }
                   
                    // Refreshes the shared status from the same client so it reflects the
                    // installed state.
                    Common.g_ClientStatus = Common.checkProjectStatus(Common.g_Org_Client);
                    this.btn_start.Background = Common.getBrush("#09CD5A");
                    this.btn_start.Content = "开始上课";
                    this.pbDown.Visibility = Visibility.Hidden;
                    this.lb_downcourse.Visibility = Visibility.Hidden;
                    this.btn_start.Visibility = Visibility.Visible;

                    //判断当前内训课
                    if (M_Client != null &&this.M_Client.Type == 1)
                    {
                        // Only clients with Type 1 notify listeners; UCProject relays the 1
                        // upward.
                        this.updatestatuse(1);
                    }
                 
                }else if (Common.g_download_statuse == 2)
                {
                    // The upgrade archive sits inside updatefile; after unzipping, its files are
                    // merged into the course folder and the whole updatefile folder is deleted.
                    if (File.Exists(m_save_url))
                    {
                        System.Threading.Thread.Sleep(1000);
                        Common.UnZip(m_save_url, m_unzip_path);
                        System.IO.File.Delete(m_save_url);
                       updateNewFile(m_unzip_path,System.AppDomain.CurrentDomain.BaseDirectory + "\\" + Common.Project.Exe_Path + "\\");
                        DeleteFolder(m_unzip_path);
                    }
                    writeVersion();
                    this.pbDown.Visibility = Visibility.Hidden;
                    this.lb_downcourse.Visibility = Visibility.Hidden;
                    this.btn_start.Visibility = Visibility.Visible;
                    // Restores the full 160 width; btn_update stays hidden, as Btn_update_Click
                    // left it.
                    this.btn_start.Width = 160;
                    //判断当前内训课
                    if (M_Client != null && this.M_Client.Type == 1)
                    {
                        this.updatestatuse(2);
                    }
                }

                // Resetting to 0 lets the start and update buttons on every card begin a download
                // again.
                Common.g_download_statuse = 0;
            }

        }

        /// <summary>
        /// 写入下载课程的版本号：主程序写入main段，子课程写入其Project_Id段，与loadproject读取的段一致
        /// </summary>
        private void writeVersion()
        {
            // Version is read from Common.g_Org_Client, which must be the same client that loaded
            // Common.Project in download.
            string inipath = System.AppDomain.CurrentDomain.BaseDirectory + "\\project.ini";
            string section = string.Empty;
            if(Common.Project.Exe_Path == "main")//主程序的情况下
            {
                section = Common.Project.Exe_Path;
            }
            else//子课程的情况下
            {
                section = Common.Project.Project_Id.ToString();
            }
            Common.IniWriteValue(section, "Version", Common.g_Org_Client.Version, inipath);
        }

        /// <summary>
        /// The merge covers three levels: fromDir itself, its subfolders and their subfolders;
        /// files nested deeper are not moved, and DeleteFolder later removes them with updatefile.
        /// </summary>
        public void updateNewFile(string fromDir, string toDir)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(fromDir);
            this.checkFile(fromDir,toDir);
            foreach (DirectoryInfo dirSub in dirInfo.GetDirectories())
            {
                // Missing target folders are created first so File.Move in checkFile has a
                // destination.
                if(!System.IO.Directory.Exists(toDir + "\\" + dirSub.Name))
                {
                    System.IO.Directory.CreateDirectory(toDir + "\\" + dirSub.Name);
                }
                this.checkFile(fromDir + "\\" + dirSub.Name, toDir + "\\" + dirSub.Name);
                DirectoryInfo dirInfosub = new DirectoryInfo(fromDir + "\\" + dirSub.Name);
                foreach(DirectoryInfo dirSub1 in dirInfosub.GetDirectories())
                {
                    if (!System.IO.Directory.Exists(toDir + "\\" + dirSub.Name + "\\" + dirSub1.Name))
                    {
                        System.IO.Directory.CreateDirectory(toDir + "\\" + dirSub.Name + "\\" + dirSub1.Name);
                    }
                    this.checkFile(fromDir + "\\" + dirSub.Name + "\\" + dirSub1.Name, toDir + "\\" + dirSub.Name + "\\" + dirSub1.Name);
                }
            }
        }

        /// <summary>
        /// New files are moved across; existing ones are replaced only when their MD5 differs, and
        /// identical files stay behind in fromDir.
        /// </summary>
        public  void checkFile(string fromDir,string toDir)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(fromDir);
            foreach (FileInfo fileInfo in dirInfo.GetFiles())
            {
                if(!System.IO.File.Exists(toDir + "\\" + fileInfo.Name))
                {
                    System.IO.File.Move(fromDir + "\\" + fileInfo.Name, toDir + "\\" + fileInfo.Name);
                }
                else
                {
                    string md5first = getMD5ByHashAlgorithm(fromDir + "\\" + fileInfo.Name);
                    string md5second = getMD5ByHashAlgorithm(toDir + "\\" + fileInfo.Name);
                    if(md5first != md5second)
                    {
                        // File.Move throws when the destination exists, so the old file is deleted
                        // first.
                        System.IO.File.Delete(toDir + "\\" + fileInfo.Name); 
                        System.IO.File.Move(fromDir + "\\" + fileInfo.Name, toDir + "\\" + fileInfo.Name);
                    }
                }
            }
        }


        /// <summary>
        /// Returns the MD5 as 32 uppercase hex digits: BitConverter writes pairs such as "0A-1B"
        /// and the dashes are stripped to give "0A1B". checkFile compares two strings of this same
        /// form. A missing file throws ArgumentException.
        /// </summary>
        public static string getMD5ByHashAlgorithm(string path)
        {
            if (!System.IO.File.Exists(path))
                throw new ArgumentException(string.Format("<{0}>, 不存在", path));

            int bufferSize = 1024 * 16;//自定义缓冲区大小16K
            byte[] buffer = new byte[bufferSize];

            Stream inputStream = System.IO.File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            HashAlgorithm hashAlgorithm = new System.Security.Cryptography.MD5CryptoServiceProvider();
            int readLength = 0;//每次读取长度
            // TransformBlock copies its input into output; that copy is never read, only the
            // running hash matters.
            var output = new byte[bufferSize];
            while ((readLength = inputStream.Read(buffer, 0, buffer.Length)) > 0)
            {
                //计算MD5
                hashAlgorithm.TransformBlock(buffer, 0, readLength, output, 0);
            }
            //完成最后计算，必须调用(由于上一部循环已经完成所有运算，所以调用此方法时后面的两个参数都为0) 
            hashAlgorithm.TransformFinalBlock(buffer, 0, 0);

            string md5 = BitConverter.ToString(hashAlgorithm.Hash);
            hashAlgorithm.Clear();
            inputStream.Close();

            md5 = md5.Replace("-", "");
            return md5;
        }


        //删除文件夹
        public static void DeleteFolder(string dir)
        {
            // A missing folder is a no-op. File and folder delete errors are swallowed, so a
            // locked file leaves part of the tree behind with no report.
            if (Directory.Exists(dir)) //如果存在这个文件夹删除之 
            {
                foreach (string d in Directory.GetFileSystemEntries(dir))
                {
                    if (File.Exists(d))
                    {
                        try
                        {
                            File.Delete(d); //直接删除其中的文件  
                        }
                        catch
                        { 
                        }
                    }
                    else
                       DeleteFolder(d); //递归删除子文件夹 
                }
                try
                {
                    Directory.Delete(dir, true); //删除已空文件夹               
                }
                catch
                { 
                }
            }
         }
        #endregion



        /// <summary>
        /// Only status 3, the state whose layout shows the update button, starts the upgrade
        /// download; other states change nothing but Common.g_Org_Client.
        /// </summary>
        private void Btn_update_Click(object sender, RoutedEventArgs e)
        {
            if (Common.g_download_statuse != 0)
            {
                Common.showMsgInfo("安装程序正在运行！");
                return;
            }
            int flag = Common.checkProjectStatus(m_client);
            Common.g_Org_Client = m_client;
            if (flag == 3)
            {
                this.pbDown.Visibility = Visibility.Visible;
                this.lb_downcourse.Visibility = this.Visibility;
                this.btn_start.Visibility = Visibility.Hidden;
                this.btn_update.Visibility = Visibility.Hidden;
                download(2);
            }
        }
    }
}
