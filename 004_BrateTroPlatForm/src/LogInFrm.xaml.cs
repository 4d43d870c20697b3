/*
 * Drives the login window through a mode number held in Type. Setting it swaps between the login
 * control and the forgot-password panel, and pre_type remembers the mode to return to. On load,
 * showNamePsw reads up to 20 remembered names from pswd.ini into Common's lists. When the login
 * control reports success, saveNamePsw updates those slots and closes the window. Closing then
 * starts the executable that checkProjectStatus puts into Common.Project, passing the quoted user
 * name, the quoted password and the project id.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using BrateTro.Service;

namespace BrateTro.PlatForm
{
    /// <summary>
    /// LogInFrm.xaml 的交互逻辑
    /// </summary>
    public partial class LogInFrm : Window
    {
		/// <summary>
		///  1正常登录,
        ///  2强制登录
        /// </summary>

        private int type;
        /// <summary>
        /// The setter calls IniControls on every assignment, so the constructor's Type = 1 already
        /// prepares the controls. ImageMouseDown and ButtonClicked read Type to decide what closing
        /// or going back does.
        /// </summary>
        public int Type
        {
            get { return type; }
            set
            {
                type = value;
                IniControls(type);

            }
        }
        /// <summary>
        /// Mode saved before switching to 3 and restored when the forgot-password panel is closed
        /// or btn_gologin is pressed; it is 0 until then.
        /// </summary>
        private int pre_type = 0;


        public LogInFrm()
        {
            InitializeComponent();
            // Button.MouseDownEvent is the inherited UIElement event, so presses on any element
            // inside gridRoot, including the close image, arrive here.
            gridRoot.AddHandler(Button.MouseDownEvent, new RoutedEventHandler(ImageMouseDown));
            gridRoot.AddHandler(Button.ClickEvent, new RoutedEventHandler(ButtonClicked));
            Type = 1;
            this.Loaded += (sender, e) => { this.MouseDown += (o, args) => { if (args.LeftButton == System.Windows.Input.MouseButtonState.Pressed) { this.DragMove(); } }; };

        }

        private void ImageMouseDown(object sender, RoutedEventArgs e)
        {
            string tag = (e.OriginalSource as FrameworkElement).Name;
            switch (tag)
            {
                case "img_small_close":
                    // In mode 3 the close image only leaves the forgot-password panel. Mode 4
                    // closes without touching login_status. Every other mode sets login_status to
                    // 1, clears g_Project_LoginUser and closes.
                    if(Type==3)
                    {
                        Type = pre_type;
                    }
                    else if(Type==4)
                    {
                        Close();
                    }
                    else
                    {
                        Common.login_status = 1;
                        Common.g_Project_LoginUser = string.Empty;
                        Close();

                    }

                    break;
            }
        }

        private void ButtonClicked(object sender, RoutedEventArgs e)
        {

            string tag = (e.OriginalSource as FrameworkElement).Name;

            switch (tag)
            {
                case "btn_gologin":
                    if (Type == 3)
                    {
                        Type = pre_type;

                    }
                    break;
                case "btn_forgetpsw":
                    pre_type = Type;
                    Type = 3;
                    break;
                case "btn_login":
                    // Close raises Window_Closing, which may launch the project, so the
                    // credentials are saved before closing.
                    if (this.uCLogIn_T11.IsLogin)
                    {
                        Common.login_status = 1;
                        saveNamePsw(this.uCLogIn_T11.Is_Remeber_Psw);
                        Close();
                    }
                    

                    break;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            showNamePsw();
        }

        /// <summary>
        /// 根据登录类型，初始化界面的控件值
        /// </summary>
        /// <param name="type"></param>
        private void IniControls(int type)
        {
           
                // Mode 1 shows the login control with LoginType 1, and mode 3 shows only the
                // forgot-password panel. Any other value shows the login control with LoginType 0,
                // which Window_Closing does not launch from.
                if (type == 1)
                {
                    this.uCLogIn_T11.Visibility = System.Windows.Visibility.Visible;
                    this.uCLogIn_T11.LoginType = 1;
                    this.uCForgetPsw1.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (type == 3)
                {
                    this.uCLogIn_T11.Visibility = System.Windows.Visibility.Hidden;
  
                    this.uCForgetPsw1.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.uCLogIn_T11.Visibility = System.Windows.Visibility.Visible;
                    this.uCLogIn_T11.LoginType = 0;
                    this.uCForgetPsw1.Visibility = System.Windows.Visibility.Hidden;

                }
        }


        /// <summary>
        /// 加载保存的密码
        /// </summary>
        private void showNamePsw()
        {

            // Nothing is loaded when pswd.ini is missing; this code never creates the file, and
            // saveNamePsw also gives up without it.
            if (Common.g_NameList == null || Common.g_NameList.Count == 0)
            {
                return;
            }

            string filePath = System.IO.Path.Combine(Common.basePath, "pswd.ini");
            if (!File.Exists(filePath))
            {
                return;
            }

            try
            {
                // The lists are rebuilt from the file on each load and empty slots are skipped.
                // List index matches slot index only when no earlier slot is empty: with name1
                // empty and name2 set to "a", NameInfoList[0] is "a".
                Common.NameInfoList.Clear();
                Common.PswInfoList.Clear();

                for (int i = 0; i < Common.g_NameList.Count; i++)
                {
                    string name = Common.IniReadValue("info", Common.g_NameList[i], filePath);
                    if (!string.IsNullOrEmpty(name))
                    {
                        Common.NameInfoList.Add(name);
                        // The password value is kept as stored, in the rotated Base64 form written
                        // by Common.EncodeBase64.
                        Common.PswInfoList.Add(Common.IniReadValue("info", Common.g_PswlList[i], filePath));
                    }
                }
                //先获取名称和密码，再获取是否记住密码
                //上次使用的名称
                string lastname = Common.IniReadValue("info", "namelast", filePath);
                if (!string.IsNullOrEmpty(lastname))
                {
                    // The last name is filled in only when the organization client's Id equals
                    // g_Client_Id; the password box is not filled from the file here.
                    if (Common.g_Org_Client.Id == Common.g_Client_Id)
                    {
                        this.uCLogIn_T11.Is_Remeber_Psw = true;
                        this.uCLogIn_T11.tbk_name.Text = lastname;
                    }
                }
                else
                {
                    this.uCLogIn_T11.Is_Remeber_Psw = false;
                    this.uCLogIn_T11.passwordBox1.Password = string.Empty;
                }
            }
            catch(Exception ex)
            {
                FrmMessageDetail f = new FrmMessageDetail(ex.Message);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// 保存用户名，密码
        /// </summary>
        /// <param name="remember"></param>
        private void saveNamePsw(bool remember)
        {
            // Requires an existing pswd.ini; without it nothing is written, whether or not
            // remember is set.
            string filePath = System.IO.Path.Combine(Common.basePath, "pswd.ini");
            if (!File.Exists(filePath))
            {
                return;
            }
            if (remember)
            {
                //save
                if (Common.g_NameList == null || Common.g_NameList.Count == 0)
                {
                    return;
                }

                try
                {
                    // A slot already holding this name gets the new encoded password, and namelast
                    // and pswlast record it as the last login.
                    int index = this.NameIsExits(this.uCLogIn_T11.tbk_name.Text.Trim());
                    if (index !=-1)
                    {
                        Common.IniWriteValue("info", Common.g_PswlList[index], Common.EncodeBase64( this.uCLogIn_T11.passwordBox1.Password.Trim()), filePath);
                        Common.IniWriteValue("info", "namelast", this.uCLogIn_T11.tbk_name.Text.Trim(), filePath);
                        Common.IniWriteValue("info", "pswlast", Common.EncodeBase64(this.uCLogIn_T11.passwordBox1.Password.Trim()), filePath);
                    }
                    else
                    {
                        // All 20 slots were non-empty at load, so list and slot indexes coincide.
                        // Slot i takes entry i+1, dropping the value in name1, and the new login
                        // goes into the last slot: name1 to name19 receive the old entries 2 to
                        // 20, and name20 the new name.
                        if (Common.NameInfoList.Count == Common.g_NameList.Count)
                        {
                            for (int i = 0; i < Common.g_NameList.Count - 1; i++)
                            {
                                Common.IniWriteValue("info", Common.g_NameList[i], Common.NameInfoList[i + 1], filePath);
                                Common.IniWriteValue("info", Common.g_PswlList[i], Common.PswInfoList[i + 1], filePath);
                            }

                            Common.IniWriteValue("info", Common.g_NameList[Common.g_NameList.Count - 1], this.uCLogIn_T11.tbk_name.Text.Trim(), filePath);
                            Common.IniWriteValue("info", Common.g_PswlList[Common.g_NameList.Count - 1], Common.EncodeBase64(this.uCLogIn_T11.passwordBox1.Password.Trim()), filePath);
                            Common.IniWriteValue("info", "namelast", this.uCLogIn_T11.tbk_name.Text.Trim(), filePath);
                            Common.IniWriteValue("info", "pswlast", Common.EncodeBase64(this.uCLogIn_T11.passwordBox1.Password.Trim()), filePath);
                        }
                        else
  
                         {

                             // Looking up the empty string finds the first slot whose key is
                             // missing or empty, since a missing key reads back as an empty
                             // string.
                             int slot = this.NameIsExits(string.Empty);//文件中第一个空位
                             Common.IniWriteValue("info", Common.g_NameList[slot], this.uCLogIn_T11.tbk_name.Text.Trim(), filePath);
                             Common.IniWriteValue("info", Common.g_PswlList[slot], Common.EncodeBase64(this.uCLogIn_T11.passwordBox1.Password.Trim()), filePath);
                        
                            Common.IniWriteValue("info", "namelast", this.uCLogIn_T11.tbk_name.Text.Trim(), filePath);

                            Common.IniWriteValue("info", "pswlast", Common.EncodeBase64(this.uCLogIn_T11.passwordBox1.Password.Trim()), filePath);
                        }
                    }
                }
                catch
                {
                }
            }
            else
            {
                // Unticking remember clears this name's slot together with the last-login keys;
                // nothing changes if the name is not stored.
                int index = this.NameIsExits(this.uCLogIn_T11.tbk_name.Text);
                if (index >= 0)
                {
                    Common.IniWriteValue("info", Common.g_NameList[index], "", filePath);
                    Common.IniWriteValue("info", Common.g_PswlList[index],"" , filePath);
                    Common.IniWriteValue("info", "namelast", "", filePath);

                    Common.IniWriteValue("info", "pswlast", "", filePath);
                }
            }
        }

        /// <summary>
        /// 判断名称是否在文件中，返回其位置
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private int NameIsExits(string name)
        {
            // Scans the slots in order, reading the file once per slot. It returns the first index
            // whose stored value equals name exactly, or -1.
            string filePath = System.IO.Path.Combine(Common.basePath, "pswd.ini");


            int index = -1;

            for (int i = 0; i < Common.g_NameList.Count; i++)
            {
                if (name == Common.IniReadValue("info", Common.g_NameList[i], filePath))
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs for every way of closing but launches only when the login control reports
            // success in LoginType 1. checkProjectStatus is called first because it reloads
            // Common.Project, which supplies the path and the project id.
            if (this.uCLogIn_T11.IsLogin && this.uCLogIn_T11.LoginType==1)
            {
                //启动项目
                try
                {
                    Common.checkProjectStatus(Common.g_Org_Client);

                    string file = Common.basePath + Common.Project.Exe_Path + "\\" + Common.Project.Exe_Name;
                    // Arguments are the quoted user name, the quoted password, then the project id
                    // unquoted; for example, user u, password p and project 5 give "u" "p" 5.
                    string args = QuoteArg(Common.g_UserInfo.User_Name) + " " + QuoteArg(Common.g_UserInfo.User_Psw) + " " + Common.Project.Project_Id;
                    // Errors while starting, such as a missing executable, are shown but do not
                    // cancel the close.
                    System.Diagnostics.Process.Start(file, args);

                }
                catch (Exception ex)
                {
                    Common.showMsgInfo(ex.Message);
                }
            }
        }

        /// <summary>
        /// 命令行参数加引号，其中的引号和引号前、结尾的反斜杠加转义
        /// </summary>
        private static string QuoteArg(string arg)
        {
            // Follows the Windows command-line parsing rules. Backslashes directly before a quote
            // are doubled and the quote gets its own backslash. Trailing backslashes are doubled
            // because the closing quote follows them. Examples: a"b becomes "a\"b", x\"y becomes
            // "x\\\"y", and dir\ becomes "dir\\".
            return "\"" + Regex.Replace(Regex.Replace(arg, @"(\\*)""", @"$1$1\"""), @"(\\+)$", "$1$1") + "\"";
        }
    }
}
