// ApiStub: a small working replacement for the platform's web API, for running and testing the
// project here. It answers every POST path that 002_BrateTroService calls, computing each answer
// from the request body and the users, organisations, clients, records, banners, supports,
// problems and platform version held in data.json beside it. A GET under /oss/ stands in for the
// platform's file store: it gives the file at that path in the oss folder beside data.json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace ApiStub
{
    public class ApiServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly JavaScriptSerializer json = new JavaScriptSerializer();
        private readonly Dictionary<string, object> data;
        private readonly string prefix;
        private readonly string ossFolder;

        public ApiServer(string prefix, string dataFile)
        {
            data = (Dictionary<string, object>)json.DeserializeObject(File.ReadAllText(dataFile, Encoding.UTF8));
            this.prefix = prefix;
            ossFolder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataFile)), "oss");
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        private void OnContext(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return; // the listener was stopped
            }
            string path = context.Request.Url.AbsolutePath;
            if (context.Request.HttpMethod == "GET" && path.StartsWith("/oss/"))
            {
                ServeFile(context.Response, Path.Combine(ossFolder, path.Substring("/oss/".Length)));
                return;
            }
            object answer;
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                Dictionary<string, object> request = string.IsNullOrWhiteSpace(body)
                    ? new Dictionary<string, object>()
                    : (Dictionary<string, object>)json.DeserializeObject(body);
                answer = Answer(path.TrimEnd('/'), request);
            }
            catch (Exception ex)
            {
                answer = Fail(ex.Message);
            }
            Send(context.Response, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(json.Serialize(answer)));
        }

        /// <summary>
        /// A file of the file store with its length, or 404 for a file that it doesn't hold.
        /// </summary>
        private static void ServeFile(HttpListenerResponse response, string file)
        {
            if (!File.Exists(file))
            {
                response.StatusCode = 404;
                response.Close();
                return;
            }
            Send(response, "application/octet-stream", File.ReadAllBytes(file));
        }

        private static void Send(HttpListenerResponse response, string contentType, byte[] bytes)
        {
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        private object Answer(string path, Dictionary<string, object> request)
        {
            switch (path)
            {
                case "/api/front/platform/login":
                    return Login(request);
                case "/api/front/platform/record_list":
                    return OkData(Table("records").Where(r => Int(r, "client_id") == Int(request, "id")).ToList());
                case "/api/front/platform/get_client_tel":
                    Dictionary<string, object> client = Find("clients", Int(request, "client_id"));
                    return client == null ? Fail("客户端不存在") : Ok(new Dictionary<string, object> { { "tel", client["tel"] } });
                case "/api/front/platform/client_list":
                    return OkData(Table("clients").Where(c => Int(c, "id") == Int(request, "client_id")).ToList());
                case "/api/front/platform/banner_list":
                    return request.ContainsKey("id") ? BannerDetail(Int(request, "id")) : OkData(Table("banners"));
                case "/api/front/platform/support_list":
                    return OkData(Table("supports"));
                case "/api/front/platform/problem_list":
                    return OkData(Table("problems"));
                case "/api/front/platform/platdata":
                    return OkData(data["platform"]);
                default:
                    return Fail("接口不存在: " + path);
            }
        }

        /// <summary>
        /// Checks name and password, gives a new token, and refuses a client outside the user's organisation.
        /// </summary>
        private object Login(Dictionary<string, object> request)
        {
            Dictionary<string, object> user = Table("users").FirstOrDefault(u =>
                Equals(u["username"], Value(request, "username")) && Equals(u["password"], Value(request, "password")));
            if (user == null)
            {
                return Fail("用户名或密码错误");
            }
            Dictionary<string, object> org = Find("organisations", Int(user, "org_id"));
            List<Dictionary<string, object>> clients = Table("clients").Where(c => Int(c, "org_id") == Int(org, "id")).ToList();
            Dictionary<string, object> clientData = null;
            if (request.ContainsKey("client_id"))
            {
                clientData = clients.FirstOrDefault(c => Int(c, "id") == Int(request, "client_id"));
                if (clientData == null)
                {
                    return Fail("该机构没有此课程");
                }
            }
            return Ok(new Dictionary<string, object>
            {
                { "token", Guid.NewGuid().ToString("N") },
                { "user_id", user["id"] },
                { "org_id", org["id"] },
                { "org_name", org["name"] },
                { "oss_prefix", prefix + "oss/" },
                { "client_data", clientData },
                { "org_client", clients }
            });
        }

        /// <summary>
        /// A banner with the name, pictures, version and tel of the client it links to.
        /// </summary>
        private object BannerDetail(int id)
        {
            Dictionary<string, object> banner = Find("banners", id);
            if (banner == null)
            {
                return Fail("广告不存在");
            }
            Dictionary<string, object> detail = new Dictionary<string, object>(banner);
            Dictionary<string, object> client = Find("clients", Int(banner, "client_id"));
            if (client != null)
            {
                detail["client_name"] = client["name"];
                detail["client_content_pic"] = client["content_pic"];
                foreach (string key in new[] { "cover_pic_name", "cover_pic_url", "subhead", "version", "content_pic_name", "content_pic_url", "tel" })
                {
                    detail["c_" + key] = client[key];
                }
            }
            return OkData(detail);
        }

        private List<Dictionary<string, object>> Table(string name)
        {
            return ((IEnumerable)data[name]).Cast<Dictionary<string, object>>().ToList();
        }

        private Dictionary<string, object> Find(string table, int id)
        {
            return Table(table).FirstOrDefault(row => Int(row, "id") == id);
        }

        private static object Value(Dictionary<string, object> row, string key)
        {
            object value;
            return row.TryGetValue(key, out value) ? value : null;
        }

        private static int Int(Dictionary<string, object> row, string key)
        {
            return Convert.ToInt32(Value(row, key));
        }

        private static Dictionary<string, object> Ok(object data)
        {
            return new Dictionary<string, object> { { "status", 1 }, { "msg", "" }, { "data", data } };
        }

        /// <summary>
        /// An answer whose data is itself {"data": …}, as the list and detail paths give.
        /// </summary>
        private static Dictionary<string, object> OkData(object inner)
        {
            return Ok(new Dictionary<string, object> { { "data", inner } });
        }

        private static Dictionary<string, object> Fail(string msg)
        {
            return new Dictionary<string, object> { { "status", 0 }, { "msg", msg } };
        }
    }
}
