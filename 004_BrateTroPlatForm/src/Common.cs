/*
 * Holds process-wide state as static fields, plus the helpers the windows share: INI access
 * through the Win32 profile API, a rotated Base64 encoding, image and brush loading, zip
 * extraction and version checks. checkProjectStatus ties several of these together. loadproject
 * reads project.ini into a ProjectInfo, the executable is looked for under basePath, and
 * NeedUpdate compares the server's version with the local one. The outcome goes into the shared
 * Project and g_ClientStatus fields, and LogInFrm later reads Project to start the program. Most
 * failure paths end in showMsgInfo, which blocks on a modal dialog.
 */
using BrateTro.Service;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Security.Principal;
using System.Windows;


namespace BrateTro.PlatForm
{
    /// <summary>
    /// Every member is static, so every window reads and writes the same instances of this state.
    /// </summary>
    public  class Common
    {
        /// <summary>
        /// Root for project.ini, pswd.ini and the project executables; the paths below are built by
        /// plain string concatenation onto it.
        /// </summary>
        public static string basePath = AppDomain.CurrentDomain.BaseDirectory + "\\";//基本路径
        /// <summary>
        /// getImageSourceByString puts this in front of every image name it is given.
        /// </summary>
        public static string mapPath = AppDomain.CurrentDomain.BaseDirectory + "\\plantimg\\";//格式图片位置

        public const string g_version = "v2.1.1.0";//版本号
        public static string g_Oss_PreFix = string.Empty;//前缀

        public static int login_status = 0;//登录状态，0未登录，1成功
        public static int g_download_statuse = 0;//默认状态，1下载中，2下载成功，3失败,4开始解压,5解压中，6解压中，7解压失败，8解压完成,9检查更新

        public static string g_downdetailnote = string.Empty;
        public static List<Org_Client> g_Org_ClientList = new List<Org_Client>();
        public static List<Client_Record> g_Client_Recordlist = new List<Client_Record>();


        public static string g_userToken = string.Empty;//usertoken，编码方式

        public static userInfo g_UserInfo = new userInfo();//用户信息
        public static string g_Project_LoginUser = string.Empty;//项目登录用的msguser信息;
        
        public static Org_Client g_Org_Client = new Org_Client();//使用机构
        
        public static List<ProjectInfo> g_ProjectInfoList=new List<ProjectInfo>();
        public static List<Client> g_ClientList = new List<Client>();//版本信息
        public static Client g_Client = new Client();
        /// <summary>
        /// showNamePsw compares this with g_Org_Client.Id to decide whether the remembered user
        /// name is filled in.
        /// </summary>
        public static int g_Client_Id = 0;
        
        public static Banner g_Banner = new Banner();//广告
        /// <summary>
        /// Replaced on each checkProjectStatus call; LogInFrm.Window_Closing builds the launch path
        /// and arguments from it, so it must be reloaded before launching.
        /// </summary>
        public static ProjectInfo Project = new ProjectInfo();//软件使用数据信息
        /// <summary>
        /// checkProjectStatus stores 1, 2 or 3 here. Its -1 result is returned but not stored, so
        /// the previous value stays.
        /// </summary>
        public static int g_ClientStatus = 0;//0，1未安装，2可启动，3未更新
        /// <summary>
        /// Answer channel of FrmMessage: true after its OK button, false after cancel. Read it
        /// after ShowDialog returns; any other way of closing leaves the last value.
        /// </summary>
        public static bool g_frmMessageFlag = false;

        public static problem g_select_problem = new problem();
        public static Client_Record g_select_client_record = new Client_Record();

        #region 记住密码文件操作

        /// <summary>
        /// Filled by LogInFrm.showNamePsw with the non-empty names from pswd.ini, in slot order but
        /// without gaps. PswInfoList holds the stored, still encoded password at the same index.
        /// </summary>
        public static List<string> NameInfoList = new List<string>();
        public static List<string> PswInfoList = new List<string>();
        /// <summary>
        /// Key names of the 20 name slots in the info section of pswd.ini. g_PswlList holds the
        /// password key for the same slot at the same index, so both lists must keep equal length
        /// and order.
        /// </summary>
        public static List<string> g_NameList = new List<string>() { "name1","name2","name3", "name4", "name5", "name6", "name7", "name8", "name9", "name10", "name11", "name12",
        "name13","name14","name15","name16","name17","name18","name19","name20"};
        public static List<string> g_PswlList = new List<string>() { "psw1", "psw2", "psw3", "psw4", "psw5", "psw6", "psw7", "psw8", "psw9", "psw10", "psw11", "psw12"
        ,"psw13", "psw14", "psw15", "psw16", "psw17", "psw18", "psw19","psw20"};

        #endregion


        #region ini文件
       
         [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        #endregion

        #region 广告
        /// <summary>
        /// path is taken as relative to mapPath. If constructing the bitmap throws, the message is
        /// shown and null is returned, so callers must handle null.
        /// </summary>
        public static ImageSource getImageSourceByString(string path)
        {
            path = mapPath + path;

            try
            {
                ImageSource im = new BitmapImage(new Uri(path, UriKind.RelativeOrAbsolute));
                return im;
            }
            catch (Exception ex)
            {
                showMsgInfo(ex.Message);
                return null;
            }
        }

        #endregion

        #region  ini操作




        /// <summary>
        /// 写入INI文件
        /// </summary>
        /// <param name="Section">段落</param>
        /// <param name="Key">键</param>
        /// <param name="Value">值</param>
        public static void IniWriteValue(string Section, string Key, string Value,string path)
        {
            // The Win32 call adds the section or key when absent and replaces an existing value;
            // its return value is discarded.
            WritePrivateProfileString(Section, Key, Value, path);
        }

        /// <summary>
        /// 读取INI文件
        /// </summary>
        /// <param name="Section">段落</param>
        /// <param name="Key">键</param>
        /// <returns></returns>
        public static string IniReadValue(string Section, string Key,string path)
        {
            // Returns an empty string when the file is missing or the key is absent, because the
            // default passed is empty. Values longer than the 500-character buffer (499 characters
            // plus terminator) come back cut short.
            StringBuilder temp = new StringBuilder(500);
            if (File.Exists(path))
            {
                GetPrivateProfileString(Section, Key, "", temp, 500, path);
            }
            return temp.ToString();
        }
        #endregion

        #region 编码/解码
        //编码
        public static string EncodeBase64(Encoding encode, string source)
        {
            string result = string.Empty;
            byte[] bytes = encode.GetBytes(source);
            // Only the Base64 step is guarded; if it fails, the plain source is returned
            // unchanged.
            try
            {
                result = Convert.ToBase64String(bytes);
            }
            catch
            {
                result = source;
            }
            return result;
        }


        public static string EncodeBase64(string source)
        {
            string result = EncodeBase64(Encoding.UTF8, source);

            // Rotates the Base64 text left by one character. For example, "ab" encodes to "YWI=",
            // which becomes "WI=Y"; DecodeBase64(string) reverses this. An empty source has no
            // first character, so Substring throws ArgumentOutOfRangeException.
            return result.Substring(1, result.Length - 1) + result.Substring(0, 1);
        }

        //解码
        public static string DecodeBase64(Encoding encode, string result)
        {
            string decode = "";
            // FromBase64String sits outside the try, so malformed input throws FormatException to
            // the caller. Only the text-decoding step falls back to returning the input.
            byte[] bytes = Convert.FromBase64String(result);
            try
            {
                decode = encode.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }

        public static string DecodeBase64(string result)
        {
            // Moves the last character back to the front, undoing EncodeBase64(string): "WI=Y"
            // becomes "YWI=", which decodes to "ab".
            string decode = result.Substring(result.Length - 1, 1) + result.Substring(0, result.Length - 1);

            return DecodeBase64(Encoding.UTF8, decode);
        }
        #endregion

        #region  服务器数据请求

        public static void iniProjectEntity()
        {
            string IniName = AppDomain.CurrentDomain.BaseDirectory + "\\project.ini";
            if (File.Exists(IniName))
            {
            }
        }

        /// <summary>
        /// Builds a new, never-null ProjectInfo from project.ini. Type 1 reads Version and Exe_Name
        /// from [main] and uses "main" as the executable folder. Type 2 reads them from the section
        /// named by sub_id and uses getNameById's text as the folder. For example, type 2 with
        /// sub_id 5 reads section [5]. Any other type leaves both fields as ProjectInfo initializes
        /// them.
        /// </summary>
        public static ProjectInfo loadproject(string path, int type, int sub_id)
        {
            string Section = "main";

            ProjectInfo Project = new ProjectInfo();
            Project.Project_Id = sub_id;

            Project.Project_Name = getNameById(sub_id);

            switch (type)
            {
                case 1:
                    Project.Version = Common.IniReadValue(Section, "Version", path);
                    Project.Exe_Name = Common.IniReadValue(Section, "Exe_Name", path);
                    Project.Exe_Path = Section;
                    break;
                case 2:
                    Project.Version = Common.IniReadValue(sub_id.ToString(), "Version", path);
                    Project.Exe_Name = Common.IniReadValue(sub_id.ToString(), "Exe_Name", path);
                    Project.Exe_Path = Project.Project_Name;
                    break;
            }

            return Project;
        }

        /// <summary>
        /// 根据id返回名称
        /// </summary>
        /// <param name="sub_id"></param>
        /// <returns></returns>
        static string  getNameById(int sub_id)
        {
            string Project_Name = string.Empty;

            switch (sub_id)
            {

                case 1:
                    Project_Name = "海滨少儿美术";
                    break;
                case 2:
                    Project_Name = "高分速读";
                    break;
                case 3:
                    Project_Name = "欧美思国际英语";
                    break;
                case 4:
                    Project_Name = "哈利魔法科学";
                    break;
                case 5:
                    Project_Name = "华语作文";
                    break;
                case 6:
                    Project_Name = "酷吧机器人";
                    break;
                case 7:
                    Project_Name = "童星思维口才";
                    break;
                case 8:
                    Project_Name = "欧美思幼教";
                    break;
                case 10:
                    Project_Name = "欧美思大文学";
                    break;
                case 12:
                    Project_Name = "荔壳记忆";
                    break;
                case 17:
                    Project_Name = "兴墨书法";
                    break;
                case 18:
                    Project_Name = "一知一行";
                    break;
                case 19:
                    Project_Name = "欧美思全脑早教";
                    break;
                case 24:
                    Project_Name = "欧美思编程";
                    break;
            }
            return Project_Name;
            
                    
        }

        
          
        /// <summary>
        /// Returns null and shows a message when the reply cannot be parsed, or when Status is 0
        /// (Msg carries the server's text). Otherwise it returns the inner Data.Data list.
        /// </summary>
        public static List<Client_Record> getRecordList(int id)
        {
           string json= Service.Service.GetUpdateRecordList(id);

           recordInfo m_record=DataTransform.getRecordList(json);
           if (m_record != null)
           {
               if (m_record.Status == 0)
               {
                   showMsgInfo(m_record.Msg);
                   return null;
               }
               else
               {
                   return m_record.Data.Data;
               }
           }
           else
           {
               showMsgInfo("数据格式异常！");
               return null;
           }
        }

        /// <summary>
        /// Accepts any text BrushConverter parses, such as a color name or "#FF0000"; unparsable
        /// text returns null instead of throwing.
        /// </summary>
        public static Brush getBrush(string color)
        {
            BrushConverter bc = new BrushConverter();
            try
            {
                Brush myBrush = (Brush)bc.ConvertFromString(color);
                return myBrush;
            }
            catch
            {
                return null;
            }
        }

        //解压，已有的文件被覆盖
        public static void UnZip(string zipPath, string outPath)
        {
            try
            {
                // Normalizes outPath to a full path ending in exactly one separator, so the prefix
                // test below cannot match a sibling folder: with root C:\out\, the path C:\out2\a
                // does not pass.
                string root = Path.GetFullPath(outPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                using (ZipArchive zip = ZipFile.OpenRead(zipPath))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        // Resolving the full path collapses ".." segments, so an entry such as
                        // "../x.txt" ends up outside root and fails the StartsWith test.
                        string file = Path.GetFullPath(Path.Combine(root, entry.FullName));
                        if (!file.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                        {
                            // Stops the whole extraction. Entries already written stay on disk,
                            // and the catch below shows the entry name.
                            throw new IOException(entry.FullName);
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        // Entries with an empty name part are directory entries; creating the
                        // directory above is all they need.
                        if (entry.Name.Length > 0)
                        {
                            entry.ExtractToFile(file, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                showMsgInfo(ex.Message);
            }
        }

        /// <summary>
        /// 根据权限，检查项目的状态
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        public static int checkProjectStatus(Org_Client client)
        {

            // Returns 1 when the executable is missing and 3 when client.Version is newer than the
            // local version. It returns 2 when the executable is present and current, and -1 if
            // anything throws.
            try
            {
                Project = loadproject(AppDomain.CurrentDomain.BaseDirectory + "\\project.ini", client.Type, client.Sub_Num);
                if (Project != null)
                {
                    // The executable path is basePath + Exe_Path + "\" + Exe_Name; for type 1 that
                    // is basePath\main\ followed by the Exe_Name from project.ini.
                    if (!File.Exists(basePath + Project.Exe_Path + "\\" + Project.Exe_Name))
                    {
                        g_ClientStatus = 1;
                        return 1;
                    }

                    if (NeedUpdate(client.Version, Project.Version))
                    {
                        g_ClientStatus = 3;
                        return 3;
                    }
                    else
                    {
                        g_ClientStatus = 2;
                        return 2;
                    }

                }
            }
            catch
            {

            }
            return -1;
        }


        public static bool NeedUpdate(string webv, string localv)
        {
            int webMajor = 0;
            int webMinor = 0;
            int webBuild = 0;
            int webRevision = 0;
            int localMajor = 0;
            int localMinor = 0;
            int localBuild = 0;
            int localRevision = 0;

            if (string.IsNullOrEmpty(webv) || string.IsNullOrEmpty(localv))
            {
                return false;
            }
            string[] webvs = webv.Substring(1).Split(new char[] { '.' });

            string[] localvs = localv.Substring(1).Split(new char[] { '.' });

            if (webvs == null || localv == null || webvs.Length != 4 || localvs.Length != 4)
            {
                return false;
            }

            try
            {
                webMajor = Convert.ToInt32(webvs[0]);
                webMinor = Convert.ToInt32(webvs[1]);
                webBuild = Convert.ToInt32(webvs[2]);
                webRevision = Convert.ToInt32(webvs[3]);

                localMajor = Convert.ToInt32(localvs[0]);
                localMinor = Convert.ToInt32(localvs[1]);
                localBuild = Convert.ToInt32(localvs[2]);
                localRevision = Convert.ToInt32(localvs[3]);

            }
            catch
            {
                return false;
            }
            // Parts are compared from major to revision and the first one that differs decides;
            // equal versions fall through to false.
            if (webMajor > localMajor)
            {
                return true;
            }
            else if (webMajor == localMajor)
            {
                if (webMinor > localMinor)
                {
                    return true;
                }
                else if (webMinor == localMinor)
                {
                    if (webBuild > localBuild)
                    {
                        return true;
                    }
                    else if (webBuild == localBuild)
                    {
                        if (webRevision > localRevision)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion


        #region  全局提示方法

        /// <summary>
        /// Modal, so the caller is blocked until the user presses OK. As a WPF window, it must be
        /// created on an STA thread, normally the UI thread.
        /// </summary>
        public static void showMsgInfo(string text)
        {
            FrmMessageDetail f = new FrmMessageDetail(text);
            f.ShowDialog();
        }

        #endregion
    }
}
