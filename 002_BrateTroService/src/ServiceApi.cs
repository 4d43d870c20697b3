using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Text.RegularExpressions;
using System.IO;
using System.Security.Cryptography;

namespace BrateTro.Service
{
    public class Service
    {
        /// <summary>
        /// Sorts the pairs by Parakey, joins them as key=value with "&amp;", then MD5-hashes the
        /// UTF-8 bytes and returns 32 uppercase hex characters. For example, pairs b=2 and a=1 hash
        /// the text "a=1&amp;b=2". A null or empty list returns an empty string. The sort makes a
        /// new list, so the caller's list keeps its order.
        /// </summary>
        private static string getCheckCode(List<parabase> paralist)
        {
            string checkcode = string.Empty;
            if (paralist == null || paralist.Count == 0)
            {
                return checkcode;
            }
            else
            {
                paralist = paralist.OrderBy(p => p.Parakey).ToList();
                for (int i = 0; i < paralist.Count; i++)
                {
                    checkcode += paralist[i].Parakey + "=" + paralist[i].ParaValue;
                    if (i != paralist.Count - 1)
                    {
                        checkcode += "&";
                    }
                }
                // 获取md5加密值
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] bytevalue = System.Text.Encoding.UTF8.GetBytes(checkcode);
                byte[] hash = md5.ComputeHash(bytevalue);
                StringBuilder sb = new StringBuilder();
                foreach (byte item in hash)
                {
                    sb.Append(item.ToString("x2").ToLower());
                }
                return sb.ToString().ToUpper();

            }
        }
        private static string JsonEscape(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '"':
                        sb.Append("\\\"");
                        break;
                    case '\\':
                        sb.Append("\\\\");
                        break;
                    default:
                        if (c < 0x20)
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            return sb.ToString();
        }
        public static string pubService(string serviceAddress, string strContent)
        {
            string result = string.Empty;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(serviceAddress);
            request.Method = "POST";
            request.ContentType = "application/json";
            try
            {
                // An empty strContent still opens the request stream, so endpoints with no
                // parameters send a zero-length POST body.
                using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(strContent);
                    streamWriter.Close();
                }

                // GetResponse throws a WebException for non-success HTTP statuses, so those end in
                // the catch block below.
                using (var httpResponse = (HttpWebResponse)request.GetResponse())
                {
                    // The Content-Encoding header is used as a text encoding name, and UTF-8 is
                    // used when the header is missing.
                    string encoding = httpResponse.ContentEncoding;
                    if (encoding == null || encoding.Length < 1)
                    {
                        encoding = "UTF-8"; //默认编码  
                    }
                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream(), Encoding.GetEncoding(encoding)))
                    {
                        result = streamReader.ReadToEnd();
                    }
                }
            }
            catch (Exception)
            {
                // Every exception, whether in sending, reading or decoding, returns the
                // still-empty result, so callers cannot tell a failure from an empty reply.
                return result;
            }
            finally
            {
                // Runs on every call, on both the success and the failure path.
                GC.Collect();

            }
            return result;
        }


        /// <summary>
        /// Adds a "key" entry to the caller's own dictionary before copying it, so the dictionary
        /// is changed. Dictionary.Add throws if "key" is already there, so the same dictionary
        /// cannot be passed twice. The list follows dictionary enumeration order, which does not
        /// matter to getCheckCode because it sorts.
        /// </summary>
        public static List<parabase> NewParaList(Dictionary<string, string> dictlist)
        {
            dictlist.Add("key", "YOUR_API_KEY");
            List<parabase> paralist = new List<parabase>();
            foreach (string key in dictlist.Keys)
            {
                parabase para = new parabase();
                para.Parakey = key;
                para.ParaValue = dictlist[key];
                paralist.Add(para);
            }
            return paralist;
        }
        //获取错误信息
        private static string getErrorMsg(string str)
        {
            string errormsg = string.Empty;
            if (!string.IsNullOrEmpty(str))
            {
                var array = str.Split(',');
                if (array.Count() >= 3)
                {
                    string str2 = array[2].Split(':')[1];
                    str2 = str2.Replace("{", "");
                    str2 = str2.Replace("\"", "");
                    str2 = str2.Replace("}", "");
                    return UnicodeToString(str2);
                }
            }
            return errormsg;
        }
        private static string getErrorCode(string str)
        {
            string errormsg = string.Empty;
            if (!string.IsNullOrEmpty(str))
            {
                // Reads the second comma-separated field. For {"status":0,"code":"E1"} that field
                // is "code":"E1", the part after the colon is "E1" with quotes, and stripping
                // quotes gives E1. Fewer than two fields gives an empty string.
                var array = str.Split(',');
                if (array.Count() >= 2)
                {
                    string str2 = array[1].Split(':')[1];
                    str2 = str2.Replace("{", "");
                    str2 = str2.Replace("\"", "");
                    str2 = str2.Replace("}", "");
                    return str2;
                }
            }
            return errormsg;
        }


        public static string UnicodeToString(string srcText)
        {
            string dst = "";
            string src = srcText;
            int len = srcText.Length / 6;
            for (int i = 0; i <= len - 1; i++)
            {
                string str = src.Substring(0, 6).Substring(2);
                src = src.Substring(6);
                byte[] bytes = new byte[2];
                bytes[1] = byte.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                bytes[0] = byte.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                dst += Encoding.Unicode.GetString(bytes);
            }
            return dst;
        }
        /// <summary>
        /// 使用正则表达式将其中的Unicode代码转换为字符串
        /// </summary>
        /// <param name="str">带有unicode编码的字符串</param>
        /// <returns>转换后的字符串</returns>
        public static string uncode(string str)
        {
            // Unlike UnicodeToString, only matched escapes are replaced and all other text stays
            // in place. The (?i) flag also accepts an uppercase U and uppercase hex digits.
            Regex reg = new Regex(@"(?i)\\u([0-9a-f]{4})");//匹配Unicode编码的正则表达式
            string outStr = reg.Replace(str, delegate (Match m1)
            {
                return ((char)Convert.ToInt32(m1.Groups[1].Value, 16)).ToString();//将十六进制编码转换为对应的字符串
            });
            //↑由于unicode编码转换为的字符串存在空字符，所以不能直接通过Match的Value监测转码之后的字符串，
            //↑因此这里采用一个疲劳的方法通过Replace方法直接对元字符串进行替换。
            return outStr;
        }
        #region 云享微校接口
        /// <summary>
        /// 平台登录
        /// </summary>
        /// <returns></returns>
        public static string LoginIn(string username, string password)
        {
            string serviceAddress = ApiPath + @"/api/front/platform/login?";
            // JsonEscape keeps quotes or backslashes in the credentials from breaking the JSON
            // body.
            string paramData = @"{""username"": """ + JsonEscape(username) + @""",""password"": """ + JsonEscape(password) + @"""}";
            return pubService(serviceAddress, paramData);
        }
        /// <summary>
        /// 平台登录
        /// </summary>
        /// <returns></returns>
        public static string LoginIn(string username, string password, string client_id)
        {
            string serviceAddress = ApiPath + @"/api/front/platform/login?";
            // Same request as the two-argument overload, with client_id added as an escaped string
            // field.
            string paramData = @"{""username"": """ + JsonEscape(username) + @""",""password"": """ + JsonEscape(password) + @""",""client_id"": """ + JsonEscape(client_id) + @"""}";
            return pubService(serviceAddress, paramData);
        }
        /// <summary>
        /// 消息推送
        /// </summary>
        /// <returns></returns>
        public static string GetUpdateRecordList(int id)
        {
            string serviceAddress = ApiPath + @"/api/front/platform/record_list?";
            // The numeric id is written inside quotes, so the server receives it as a JSON string.
            string paramData = @"{""id"": """ + id + @"""}";
            return pubService(serviceAddress, paramData);
        }
        /// <summary>
        /// 客戶平台登录
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string LoginInProject(string username, string password, int client_id)
        {
            string serviceAddress = ApiPath + @"/api/front/platform/login?";
            // client_id is an int here but is still sent as a quoted JSON string. Only username
            // and password need escaping.
            string paramData = @"{""client_id"": """ + client_id + @""",""username"": """ + JsonEscape(username) + @""",""password"": """ + JsonEscape(password) + @"""}";
            return pubService(serviceAddress, paramData);



        }
        /// <summary>
        /// 获取客户技术支持电话
        /// </summary>
        /// <param name="client_id"></param>
        public static string GetClientTel(int client_id)
        {
            string serviceAddress = ApiPath + @"/api/front/platform/get_client_tel?";
            // The int client_id cannot contain quotes, so it is concatenated without escaping.
            string paramData = @"{""client_id"": """ + client_id + @"""}";
            return pubService(serviceAddress, paramData);
        }
        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <returns></returns>
        public static string GetClientList(int client_id)
        {
            string serviceAddress = ApiPath + @"/api/front/platform/client_list?";
            // Sends the same single client_id body as GetClientTel, only to a different path.
            string paramData = @"{""client_id"": """ + client_id + @"""}";
            return pubService(serviceAddress, paramData);
        }
        /// <summary>
        /// 获取首页轮播广告列表
        /// </summary>
        /// <returns></returns>
        public static string GetBannerList()
        {
            string serviceAddress = ApiPath + @"/api/front/platform/banner_list";
            // An empty body makes pubService send a POST with no content.
            string paramData = "";
            return pubService(serviceAddress, paramData);

        }
        /// <summary>
        /// 获取首页轮播广告详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetBannerDetail(int id)
        {
            string serviceAddress = ApiPath + @"/api/front/platform/banner_list?";
            // Sends a JSON body with the id quoted, to the same banner_list path as GetBannerList.
            string paramData = @"{""id"": """ + id + @"""}";
            return pubService(serviceAddress, paramData);

        }
        /// <summary>
        /// 获取技术支持列表
        /// </summary>
        /// <returns></returns>
        public static string GetSupperList()
        {
            string serviceAddress = ApiPath + @"/api/front/platform/support_list";
            string paramData = "";
            return pubService(serviceAddress, paramData);
        }
        /// <summary>
        /// 获取常见问题列表
        /// </summary>
        /// <returns></returns>
        public static string GetProblemList()
        {
            string serviceAddress = ApiPath + @"/api/front/platform/problem_list";
            string paramData = "";
            return pubService(serviceAddress, paramData);
        }

        /// <summary>
        /// 获取云享微校更新信息
        /// </summary>
        /// <returns></returns>
        public static string GetUpdateInfo()
        {
            string serviceAddress = ApiPath + @"/api/front/platform/platdata";
            string paramData = "";
            return pubService(serviceAddress, paramData);
        }
        #endregion

        #region 属性

        /// <summary>
        /// Every endpoint path starts with "/", so this value should not end with a slash. It is
        /// public and mutable, and it is read again on each call.
        /// </summary>
        public static string ApiPath = "http://api.example";

        #endregion
    }
}
