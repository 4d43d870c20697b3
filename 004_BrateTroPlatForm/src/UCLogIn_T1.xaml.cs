/*
 * Login control shared by platform login and single-course login: LoginType picks the API call and
 * what is stored afterwards. On success, the token and Common.g_UserInfo are filled. A platform
 * login also stores the OSS prefix and the organisation client list that the main window builds
 * its course cards from, while a course login records the user name. IsLogin is the result that
 * the caller reads after the dialog closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BrateTro.Service;

namespace BrateTro.PlatForm
{
    /// <summary>
    /// UCLogIn_T1.xaml 的交互逻辑
    /// </summary>
    public partial class UCLogIn_T1 : UserControl
    {
        private bool isLogin = false;
        /// <summary>
        /// 是否登录成功
        /// </summary>
        public bool IsLogin
        {
            get { return isLogin; }
            set { isLogin = value; }
        }

        private int loginType = 0;
        /// <summary>
        /// 登录类型：0平台登录；1课程登录
        /// </summary>
        public int LoginType
        {
            get { return loginType; }
            set
            {
                loginType = value;
                // Course login (1) gives the caption type 2, and any other value gives type 1.
                this.uCCaptionSmall1.Type = loginType == 1 ? 2 : 1;
            }
        }

        /// <summary>
        /// 是否记住密码
        /// </summary>
        public bool Is_Remeber_Psw
        {
            get { return this.uCCheckBox1.IsCheck; }
            set { this.uCCheckBox1.IsCheck = value; }
        }

        public UCLogIn_T1()
        {
            InitializeComponent();
        }

        private void uCCheckBox1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Is_Remeber_Psw = !Is_Remeber_Psw;
        }

        /// <summary>
        /// 已保存的用户名填入其密码
        /// </summary>
        private void tbk_name_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Saved names and passwords are parallel lists matched by index, so the bounds check
            // guards against a password list shorter than the name list.
            int i = Common.NameInfoList.IndexOf(this.tbk_name.Text.Trim());
            if (i >= 0 && i < Common.PswInfoList.Count && !string.IsNullOrEmpty(Common.PswInfoList[i]))
            {
                // Stored passwords are kept encoded and go through DecodeBase64 before filling the
                // box.
                this.passwordBox1.Password = Common.DecodeBase64(Common.PswInfoList[i]);
            }
        }

        private void btn_login_Click(object sender, RoutedEventArgs e)
        {
            IsLogin = false;
            string name = this.tbk_name.Text.Trim();
            string psw = this.passwordBox1.Password.Trim();
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(psw))
            {
                Common.showMsgInfo("用户名和密码不能为空！");
                return;
            }
            // A course login needs Common.g_Org_Client to be set beforehand, since its Id is sent
            // with the credentials.
            string json = LoginType == 1 ? Service.Service.LoginInProject(name, psw, Common.g_Org_Client.Id) : Service.Service.LoginIn(name, psw);
            baseinfo info = DataTransform.getBaseInfoFromStr(json);
            // A null parse result, as an empty answer gives when no server answers, shows the
            // generic error message.
            if (info == null)
            {
                Common.showMsgInfo(MessageInfo.msg9001);
                return;
            }
            if (info.Status == 0)
            {
                Common.showMsgInfo(info.Msg);
                return;
            }
            Common.g_userToken = info.Data.Token;
            Common.g_UserInfo = new userInfo();
            Common.g_UserInfo.User_Id = info.Data.User_Id;
            Common.g_UserInfo.Token = info.Data.Token;
            Common.g_UserInfo.User_Name = name;
            Common.g_UserInfo.User_Psw = psw;
            Common.g_UserInfo.Org_Id = info.Data.Org_Id;
            Common.g_UserInfo.Org_Name = info.Data.Org_Name;
            if (LoginType == 1)
            {
                Common.g_Project_LoginUser = name;
            }
            else
            {
                Common.g_Oss_PreFix = info.Data.Oss_PreFix;
                Common.g_Org_ClientList = info.Data.Org_Client;
            }
            // This is set last, so every early return above leaves IsLogin false.
            IsLogin = true;
        }
    }
}
