/*
 * Defines the data holders for service replies, as the class comments describe them: login and
 * user details, client and organisation-client entries, upgrade records, banners, support items,
 * common questions and update info, plus a generic result envelope. Apart from MessageInfo, each
 * type is only private fields behind get/set properties, with no constructors, checks or logic. A
 * new instance therefore starts with every int at 0 and every string or list at null. Replies
 * nest: resultinfo<T> carries Status, Msg and a Data of type T. The closed subclasses at the end
 * fix T to a wrapper such as ClientArr, whose own Data holds the list, so a client list is read as
 * reply.Data.Data. MessageInfo holds one shared error text.
 */
using System;
using System.Collections.Generic;

namespace BrateTro.Service
{
    /// <summary>
    /// 登陆返回信息
    /// </summary>
    public class LogIninfo
    {
        /// <summary>
        /// LogIninfo shares Token, User_Id, Org_Id and Org_Name with userInfo, but the two classes
        /// have no common base. Copying between them must therefore go property by property.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        private int user_id;
        public int User_Id
        {
            get { return user_id; }
            set { user_id = value; }
        }

        private int org_id;
        public int Org_Id
        {
            get { return org_id; }
            set { org_id = value; }
        }

        private string org_name;
        public string Org_Name
        {
            get { return org_name; }
            set { org_name = value; }
        }

        /// <summary>
        /// Oss_PreFix exists only on this class. Nothing in these types joins it to the url or
        /// file-name fields elsewhere.
        /// </summary>
        private string oss_prefix;
        public string Oss_PreFix
        {
            get { return oss_prefix; }
            set { oss_prefix = value; }
        }
        /// <summary>
        /// LogIninfo holds a single Client_Data but a list of Org_Client. Both stay null until
        /// assigned, so readers must null-check before dereferencing.
        /// </summary>
        private Client_Data client_data;
        public Client_Data Client_Data
        {
            get { return client_data; }
            set { client_data = value; }
        }
        /// <summary>
        /// This list is null rather than empty when nothing assigns it. A foreach over it without a
        /// check throws NullReferenceException. Its element type lacks Client_Data's Online_Status,
        /// Created_At and Updated_At.
        /// </summary>
        private List<Org_Client> org_client;
        public List<Org_Client> Org_Client
        {
            get { return org_client; }
            set { org_client = value; }
        }
    }
    /// <summary>
    /// 客户端列表
    /// </summary>
    public class Client_Data
    {
        /// <summary>
        /// Client_Data, Org_Client and Client describe similar entries but are independent classes.
        /// A field added to one does not appear in the others. Client also spells its members
        /// differently, for example ID, File_name and Status.
        /// </summary>
        private int id;
        /// <summary>
        /// 客户端ID
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        private string name;
        /// <summary>
        /// 客户端名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Sub_Num is 0 until set, so an unfilled entry cannot be told apart from one that has zero
        /// subscriptions.
        /// </summary>
        private int sub_num;
        /// <summary>
        /// 订阅数
        /// </summary>
        public int Sub_Num
        {
            get { return sub_num; }
            set { sub_num = value; }
        }

        private string subhead;
        /// <summary>
        /// 副标题
        /// </summary>
        public string SubHead
        {
            get { return subhead; }
            set { subhead = value; }
        }

        /// <summary>
        /// Cover_Pic and Cover_Pic_Name carry the same comment but are separate fields with nothing
        /// linking them. Setting one leaves the other null.
        /// </summary>
        private string cover_pic;
        /// <summary>
        /// 封面文件名
        /// </summary>
        public string Cover_Pic
        {
            get { return cover_pic; }
            set { cover_pic = value; }
        }
        private string cover_pic_name;
        /// <summary>
        /// 封面文件名
        /// </summary>
        public string Cover_Pic_Name
        {
            get { return cover_pic_name; }
            set { cover_pic_name = value; }
        }

        /// <summary>
        /// The url is stored as given; nothing here builds it from Cover_Pic_Name or checks that
        /// the two agree.
        /// </summary>
        private string cover_pic_url;
        /// <summary>
        /// 封面文件地址
        /// </summary>
        public string Cover_Pic_Url
        {
            get { return cover_pic_url; }
            set { cover_pic_url = value; }
        }

        private string version;
        /// <summary>
        /// 终端版本号
        /// </summary>
        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        private string file_name;
        /// <summary>
        /// 文件名称
        /// </summary>
        public string File_Name
        {
            get { return file_name; }
            set { file_name = value; }
        }

        private string file_url;
        /// <summary>
        /// 文件地址
        /// </summary>
        public string File_Url
        {
            get { return file_url; }
            set { file_url = value; }
        }

        /// <summary>
        /// The property is spelled Statuse while its backing field is status, and callers must use
        /// that spelling. Under the encoding in the comment below, the default 0 reads as
        /// encrypted, so an entry whose value was never set counts as encrypted.
        /// </summary>
        private int status;
        /// <summary>
        /// 是否加密（1否0是）
        /// </summary>
        public int Statuse
        {
            get { return status; }
            set { status = value; }
        }

        private string video_name;
        /// <summary>
        /// 播放视频
        /// </summary>
        public string Video_Name
        {
            get { return video_name; }
            set { video_name = value; }
        }
        private string video_url;
        /// <summary>
        /// 播放视频地址
        /// </summary>
        public string Video_Url
        {
            get { return video_url; }
            set { video_url = value; }
        }

        /// <summary>
        /// Content_pic keeps a lowercase p, unlike Content_Pic_Name and Content_Pic_Url. The three
        /// are separate fields that nothing keeps consistent.
        /// </summary>
        private string content_pic;
        /// <summary>
        /// 内容预览图
        /// </summary>
        public string Content_pic
        {
            get { return content_pic; }
            set { content_pic = value; }
        }
        private string content_pic_name;
        /// <summary>
        /// 内容预览图
        /// </summary>
        public string Content_Pic_Name
        {
            get { return content_pic_name; }
            set { content_pic_name = value; }
        }
        private string content_pic_url;
        /// <summary>
        /// 内容预览图地址
        /// </summary>
        public string Content_Pic_Url
        {
            get { return content_pic_url; }
            set { content_pic_url = value; }
        }

        /// <summary>
        /// Nothing in these types sorts by Sort. Order is left to whatever code consumes the list,
        /// and unset entries all share the value 0.
        /// </summary>
        private int sort;
        /// <summary>
        /// 首页排序
        /// </summary>
        public int Sort
        {
            get { return sort; }
            set { sort = value; }
        }

        /// <summary>
        /// Online_Status is a plain int that defaults to 0. Its meaning comes only from the code
        /// that reads it.
        /// </summary>
        private int online_status;
        /// <summary>
        /// 是否上
        /// </summary>
        public int Online_Status
        {
            get { return online_status; }
            set { online_status = value; }
        }

        private string upgrade_file_url;
        /// <summary>
        /// 最新版本文件
        /// </summary>
        public string Upgrade_File_Url
        {
            get { return upgrade_file_url; }
            set { upgrade_file_url = value; }
        }

        /// <summary>
        /// Upgrade_File_Url and Upgrade_File_Name carry the same comment but are stored separately.
        /// Updating one does not update the other.
        /// </summary>
        private string upgrade_file_name;
        /// <summary>
        /// 最新版本文件
        /// </summary>
        public string Upgrade_File_Name
        {
            get { return upgrade_file_name; }
            set { upgrade_file_name = value; }
        }
        private string upgrade_desc;
        /// <summary>
        /// 更新说明
        /// </summary>
        public string Upgrade_Desc
        {
            get { return upgrade_desc; }
            set { upgrade_desc = value; }
        }

        /// <summary>
        /// Upgrade_Status is held as a string here, in Client_Record and in Org_Client, but as an
        /// int in Client. Moving a value across needs a conversion, for example "1" to 1, and a
        /// null string has no int form.
        /// </summary>
        private string upgrade_status;
        /// <summary>
        /// 状态 0失败 1成功
        /// </summary>
        public string Upgrade_Status
        {
            get { return upgrade_status; }
            set { upgrade_status = value; }
        }
        /// <summary>
        /// Times are kept as raw strings, with no parsing or format check. Callers comparing
        /// Start_Time with End_Time must parse them first, because string order matches time order
        /// only for fixed-width formats.
        /// </summary>
        private string start_time;
        public string Start_Time
        {
            get { return start_time; }
            set { start_time = value; }
        }

        private string end_time;
        public string End_Time
        {
            get { return end_time; }
            set { end_time = value; }
        }
        /// <summary>
        /// Created_At and Updated_At appear only on Client_Data, not on Org_Client or Client.
        /// </summary>
        private string created_at;
        public string Created_At
        {
            get { return created_at; }
            set { created_at = value; }
        }
        private string updated_at;
        public string Updated_At
        {
            get { return updated_at; }
            set { updated_at = value; }
        }

        /// <summary>
        /// Type is an int that defaults to 0. No values are defined anywhere in this code.
        /// </summary>
        private int type;
        public int Type
        {
            get { return type; }
            set { type = value; }
        }

    }
    /// <summary>
    /// 客户端列表版本升级记录
    /// </summary>
    public class Client_Record
    {
        /// <summary>
        /// Client_Record is one entry of an upgrade history. UpdateRecordArr holds a list of these
        /// and recordInfo wraps that list, so the i-th entry is reply.Data.Data[i].
        /// </summary>
        private string version;
        /// <summary>
        /// 终端版本号
        /// </summary>
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        private string upgrade_desc;
        /// <summary>
        /// 更新说明
        /// </summary>
        public string Upgrade_Desc
        {
            get { return upgrade_desc; }
            set { upgrade_desc = value; }
        }

        private string upgrade_status;
        /// <summary>
        /// 状态 0失败 1成功
        /// </summary>
        public string Upgrade_Status
        {
            get { return upgrade_status; }
            set { upgrade_status = value; }
        }
        /// <summary>
        /// Upgrade_Content_Pic exists only on Client_Record. The client entry classes keep preview
        /// images under differently named fields.
        /// </summary>
        private string upgrade_content_pic;
        /// <summary>
        /// 更新预览图
        /// </summary>
        public string Upgrade_Content_Pic
        {
            get { return upgrade_content_pic; }
            set { upgrade_content_pic = value; }
        }
        private string start_time;
        public string Start_Time
        {
            get { return start_time; }
            set { start_time = value; }
        }

        private string end_time;
        public string End_Time
        {
            get { return end_time; }
            set { end_time = value; }
        }
    }
    /// <summary>
    /// 机构客户端列表
    /// </summary>
    public class Org_Client
    {
        /// <summary>
        /// Org_Client has the same field set as Client_Data minus Online_Status, Created_At and
        /// Updated_At. LogIninfo.Org_Client holds a list of these.
        /// </summary>
        private int id;
        /// <summary>
        /// 客户端ID
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        private string name;
        /// <summary>
        /// 客户端名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private int sub_num;
        /// <summary>
        /// 订阅数
        /// </summary>
        public int Sub_Num
        {
            get { return sub_num; }
            set { sub_num = value; }
        }

        private string subhead;
        /// <summary>
        /// 副标题
        /// </summary>
        public string SubHead
        {
            get { return subhead; }
            set { subhead = value; }
        }

        private string cover_pic;
        /// <summary>
        /// 封面文件名
        /// </summary>
        public string Cover_Pic
        {
            get { return cover_pic; }
            set { cover_pic = value; }
        }
        private string cover_pic_name;
        /// <summary>
        /// 封面文件名
        /// </summary>
        public string Cover_Pic_Name
        {
            get { return cover_pic_name; }
            set { cover_pic_name = value; }
        }

        private string cover_pic_url;
        /// <summary>
        /// 封面文件地址
        /// </summary>
        public string Cover_Pic_Url
        {
            get { return cover_pic_url; }
            set { cover_pic_url = value; }
        }

        private string version;
        /// <summary>
        /// 终端版本号
        /// </summary>
        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        private string file_name;
        /// <summary>
        /// 文件名称
        /// </summary>
        public string File_Name
        {
            get { return file_name; }
            set { file_name = value; }
        }

        private string file_url;
        /// <summary>
        /// 文件地址
        /// </summary>
        public string File_Url
        {
            get { return file_url; }
            set { file_url = value; }
        }

        /// <summary>
        /// Same Statuse spelling and 1/0 encoding as in Client_Data, so the default 0 again reads
        /// as encrypted.
        /// </summary>
        private int status;
        /// <summary>
        /// 是否加密（1否0是）
        /// </summary>
        public int Statuse
        {
            get { return status; }
            set { status = value; }
        }

        private string video_name;
        /// <summary>
        /// 播放视频
        /// </summary>
        public string Video_Name
        {
            get { return video_name; }
            set { video_name = value; }
        }
        private string video_url;
        /// <summary>
        /// 播放视频地址
        /// </summary>
        public string Video_Url
        {
            get { return video_url; }
            set { video_url = value; }
        }

        private string content_pic;
        /// <summary>
        /// 内容预览图
        /// </summary>
        public string Content_pic
        {
            get { return content_pic; }
            set { content_pic = value; }
        }
        private string content_pic_name;
        /// <summary>
        /// 内容预览图
        /// </summary>
        public string Content_Pic_Name
        {
            get { return content_pic_name; }
            set { content_pic_name = value; }
        }
        private string content_pic_url;
        /// <summary>
        /// 内容预览图地址
        /// </summary>
        public string Content_Pic_Url
        {
            get { return content_pic_url; }
            set { content_pic_url = value; }
        }

        private int sort;
        /// <summary>
        /// 首页排序
        /// </summary>
        public int Sort
        {
            get { return sort; }
            set { sort = value; }
        }

        private string upgrade_file_url;
        /// <summary>
        /// 最新版本文件
        /// </summary>
        public string Upgrade_File_Url
        {
            get { return upgrade_file_url; }
            set { upgrade_file_url = value; }
        }

        private string upgrade_file_name;
        /// <summary>
        /// 最新版本文件
        /// </summary>
        public string Upgrade_File_Name
        {
            get { return upgrade_file_name; }
            set { upgrade_file_name = value; }
        }
        private string upgrade_desc;
        /// <summary>
        /// 更新说明
        /// </summary>
        public string Upgrade_Desc
        {
            get { return upgrade_desc; }
            set { upgrade_desc = value; }
        }

        /// <summary>
        /// Stored as a string, as in Client_Data, and unlike the int in Client.
        /// </summary>
        private string upgrade_status;
        /// <summary>
        /// 状态 0失败 1成功
        /// </summary>
        public string Upgrade_Status
        {
            get { return upgrade_status; }
            set { upgrade_status = value; }
        }
        private string start_time;
        public string Start_Time
        {
            get { return start_time; }
            set { start_time = value; }
        }

        private string end_time;
        public string End_Time
        {
            get { return end_time; }
            set { end_time = value; }
        }

        private int type;
        public int Type
        {
            get { return type; }
            set { type = value; }
        }

    }
    /// <summary>
    /// 登陆返回信息
    /// </summary>
    public class userInfo
    {
        /// <summary>
        /// userInfo overlaps LogIninfo on User_Id, Token, Org_Id and Org_Name. It adds User_Name,
        /// User_Psw and Sub_Num and carries no client data.
        /// </summary>
        private int user_id;
        public int User_Id
        {
            get { return user_id; }
            set { user_id = value; }
        }
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        private string user_name;
        public string User_Name
        {
            get { return user_name; }
            set { user_name = value; }
        }
        private int org_id;
        public int Org_Id
        {
            get { return org_id; }
            set { org_id = value; }
        }

        private string org_name;
        public string Org_Name
        {
            get { return org_name; }
            set { org_name = value; }
        }
        private string user_psw;
        public string User_Psw
        {
            get { return user_psw; }
            set { user_psw = value; }
        }
        /// <summary>
        /// Sub_Num sits on the user here, while the client entry classes carry their own Sub_Num.
        /// Nothing keeps the two in step.
        /// </summary>
        private int sub_num;
        public int Sub_Num
        {
            get { return sub_num; }
            set { sub_num = value; }
        }
    }
    /// <summary>
    /// ProjectInfo describes a runnable project by id, name, version, executable name and path.
    /// Exe_Name and Exe_Path are separate strings, and nothing here combines them into a full path.
    /// </summary>
    public class ProjectInfo
    {
        private int project_id;
        public int Project_Id
        {
            get { return project_id; }
            set { project_id = value; }
        }

        private string project_name;
        public string Project_Name
        {
            get { return project_name; }
            set { project_name = value; }
        }
        private string version;
        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        private string exe_name;
        public string Exe_Name
        {
            get { return exe_name; }
            set { exe_name = value; }
        }
        /// <summary>
        /// Status is an int that defaults to 0 and has no encoding defined in this code.
        /// </summary>
        private int status;
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        private string exe_path;
        public string Exe_Path
        {
            get { return exe_path; }
            set { exe_path = value; }
        }

    }
    /// <summary>
    /// UpdateRecordArr's only member is the list. This lets the envelope's Data be an object that
    /// itself has a Data list, and that list is null until set.
    /// </summary>
    public class UpdateRecordArr
    {
        private List<Client_Record> data;
        public List<Client_Record> Data
        {
            get { return data; }
            set { data = value; }
        }
    }
    /// <summary>
    /// ClientArr plays the same wrapper role for Client entries. ClientInfo's list is reached as
    /// reply.Data.Data.
    /// </summary>
    public class ClientArr
    {
        private List<Client> data;
        public List<Client> Data
        {
            get { return data; }
            set { data = value; }
        }

    }
    /// <summary>
    /// Client is a flatter entry than Client_Data. It has a single Cover_Pic and a single
    /// Content_Pic with no name and url split, an int Upgrade_Status, a Tel field, and no Sub_Num
    /// or Type.
    /// </summary>
    public class Client
    {
        private int id;
        /// <summary>
        /// 客户端ID
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        private string name;
        /// <summary>
        /// 客户端名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string subhead;
        /// <summary>
        /// 副标题
        /// </summary>
        public string SubHead
        {
            get { return subhead; }
            set { subhead = value; }
        }
        private string cover_pic;
        /// <summary>
        /// 封面文件地址
        /// </summary>
        public string Cover_Pic
        {
            get { return cover_pic; }
            set { cover_pic = value; }
        }
        private string version;
        /// <summary>
        /// 终端版本号
        /// </summary>
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        private string file_name;
        /// <summary>
        /// 文件名称
        /// </summary>
        public string File_name
        {
            get { return file_name; }
            set { file_name = value; }
        }

        private string file_url;
        /// <summary>
        /// 文件地址
        /// </summary>
        public string File_Url
        {
            get { return file_url; }
            set { file_url = value; }
        }


        /// <summary>
        /// Here the property is named Status, not Statuse. With the 1/0 encoding in its comment,
        /// the default 0 reads as encrypted.
        /// </summary>
        private int status;
        /// <summary>
        /// 是否加密（1否0是）
        /// </summary>
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        private string video_name;
        /// <summary>
        /// 播放视频
        /// </summary>
        public string Video_Name
        {
            get { return video_name; }
            set { video_name = value; }
        }
        private string video_url;
        /// <summary>
        /// 播放视频地址
        /// </summary>
        public string Video_Url
        {
            get { return video_url; }
            set { video_url = value; }
        }

        private string content_pic;
        /// <summary>
        /// 内容预览图
        /// </summary>
        public string Content_Pic
        {
            get { return content_pic; }
            set { content_pic = value; }
        }

        private int sort;
        /// <summary>
        /// 首页排序
        /// </summary>
        public int Sort
        {
            get { return sort; }
            set { sort = value; }
        }

        private int online_status;
        /// <summary>
        /// 是否上
        /// </summary>
        public int Online_Status
        {
            get { return online_status; }
            set { online_status = value; }
        }

        private string upgrade_file_url;
        /// <summary>
        /// 最新版本文件
        /// </summary>
        public string Upgrade_File_Url
        {
            get { return upgrade_file_url; }
            set { upgrade_file_url = value; }
        }

        private string upgrade_file_name;
        /// <summary>
        /// 最新版本文件
        /// </summary>
        public string Upgrade_File_Name
        {
            get { return upgrade_file_name; }
            set { upgrade_file_name = value; }
        }
        private string upgrade_desc;
        /// <summary>
        /// 更新说明
        /// </summary>
        public string Upgrade_Desc
        {
            get { return upgrade_desc; }
            set { upgrade_desc = value; }
        }

        /// <summary>
        /// As an int, Upgrade_Status defaults to 0, which the comment below reads as failure, so an
        /// unset entry looks like a failed upgrade.
        /// </summary>
        private int upgrade_status;
        /// <summary>
        /// 状态 0失败 1成功
        /// </summary>
        public int Upgrade_Status
        {
            get { return upgrade_status; }
            set { upgrade_status = value; }
        }
        private string start_time;
        public string Start_Time
        {
            get { return start_time; }
            set { start_time = value; }
        }

        private string end_time;
        public string End_Time
        {
            get { return end_time; }
            set { end_time = value; }
        }

        /// <summary>
        /// Tel exists only on Client. BannerDetail carries a separate C_Tel.
        /// </summary>
        private string tel;
        /// <summary>
        /// 申请试用电话
        /// </summary>
        public string Tel
        {
            get { return tel; }
            set { tel = value; }
        }
    }

    /// <summary>
    /// BannerArr wraps the banner list for BannerInfo. The list starts null.
    /// </summary>
    public class BannerArr
    {
        private List<Banner> data;
        public List<Banner> Data
        {
            get { return data; }
            set { data = value; }
        }
    }
    /// <summary>
    /// Banner is the base class of BannerDetail. List replies therefore carry only these fields,
    /// while detail replies carry these plus the detail additions.
    /// </summary>
    public class Banner
    {
        private int id;
        /// <summary>
        /// id
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        private string title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        private string img;
        /// <summary>
        /// 图片
        /// </summary>
        public string Img
        {
            get { return img; }
            set { img = value; }
        }
        /// <summary>
        /// By the comment's encoding, valid values are 1 to 3. The default 0 matches none of them.
        /// </summary>
        private int type;
        /// <summary>
        /// 图片-1 视频-2 内容预览图-3
        /// </summary>
        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Project and client are each given by both id and name. Nothing here checks that an id
        /// and its name belong together.
        /// </summary>
        private int project_id;
        /// <summary>
        /// 关联项目ID
        /// </summary>
        public int Project_id
        {
            get { return project_id; }
            set { project_id = value; }
        }

        private string project_name;
        /// <summary>
        /// 关联项目名称
        /// </summary>
        public string Project_Name
        {
            get { return project_name; }
            set { project_name = value; }
        }
        private string client_name;
        /// <summary>
        /// 关联客户端名称
        /// </summary>
        public string Client_Name
        {
            get { return client_name; }
            set { client_name = value; }
        }
        private int client_id;
        /// <summary>
        /// 关联客户端ID
        /// </summary>
        public int Client_Id
        {
            get { return client_id; }
            set { client_id = value; }
        }
        private string content_pic;
        /// <summary>
        /// 内容预览图
        /// </summary>
        public string Content_Pic
        {
            get { return content_pic; }
            set { content_pic = value; }
        }

        private string video_url;
        /// <summary>
        /// 视频
        /// </summary>
        public string Video_Url
        {
            get { return video_url; }
            set { video_url = value; }
        }
        private string video_name;
        /// <summary>
        /// 视频
        /// </summary>
        public string Video_Name
        {
            get { return video_name; }
            set { video_name = value; }
        }

        private int sort;
        /// <summary>
        /// 展示顺序
        /// </summary>
        public int Sort
        {
            get { return sort; }
            set { sort = value; }
        }
        /// <summary>
        /// Status uses 1 and 2, per its comment, whereas Client uses 1 and 0. The default 0 matches
        /// neither value here, so code handling both kinds must not share one check.
        /// </summary>
        private int status;
        /// <summary>
        /// 是否加密 1-否 2-是
        /// </summary>
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        private int online_status;
        /// <summary>
        /// 是否上线
        /// </summary>
        public int Online_Status
        {
            get { return online_status; }
            set { online_status = value; }
        }

    }
    /// <summary>
    /// BannerEntity wraps a single BannerDetail, not a list, so a detail reply is read as
    /// reply.Data.Data.
    /// </summary>
    public class BannerEntity
    {
        private BannerDetail data;
        public BannerDetail Data
        {
            get { return data; }
            set { data = value; }
        }
    }
    /// <summary>
    /// BannerDetail inherits every Banner member. It adds name and url splits for Img and
    /// Content_Pic, plus a group of C_-prefixed fields.
    /// </summary>
    public class BannerDetail : Banner
    {
        private string client_content_pic;
        /// <summary>
        /// 客户端图片
        /// </summary>
        public string Client_Content_Pic
        {
            get { return client_content_pic; }
            set { client_content_pic = value; }
        }


        private string img_name;
        /// <summary>
        /// 图片名称
        /// </summary>
        public string Img_Name
        {
            get { return img_name; }
            set { img_name = value; }
        }

        /// <summary>
        /// Img_Url is separate from the inherited Img. Setting one leaves the other as it was.
        /// </summary>
        private string img_url;
        /// <summary>
        /// 图片-
        /// </summary>
        public string Img_Url
        {
            get { return img_url; }
            set { img_url = value; }
        }

        /// <summary>
        /// Content_Pic_Name and Content_Pic_Url sit beside the inherited Content_Pic, with nothing
        /// deriving one from another.
        /// </summary>
        private string content_pic_name;
        /// <summary>
        /// 内容预览图名称
        /// </summary>
        public string Content_Pic_Name
        {
            get { return content_pic_name; }
            set { content_pic_name = value; }
        }

        private string content_pic_url;
        /// <summary>
        /// 内容预览图-
        /// </summary>
        public string Content_Pic_Url
        {
            get { return content_pic_url; }
            set { content_pic_url = value; }
        }
        /// <summary>
        /// The C_-prefixed fields are distinct from the same-named inherited and added fields. For
        /// example, C_Content_Pic_Url and Content_Pic_Url are different members, and assigning one
        /// does not change the other.
        /// </summary>
        private string c_cover_pic_name;
        /// <summary>
        /// 封面文件名
        /// </summary>
        public string C_Cover_Pic_Name
        {
            get { return c_cover_pic_name; }
            set { c_cover_pic_name = value; }
        }
        private string c_cover_pic_url;
        /// <summary>
        /// 封面文件地址
        /// </summary>
        public string C_Cover_Pic_Url
        {
            get { return c_cover_pic_url; }
            set { c_cover_pic_url = value; }
        }
        private string c_subhead;
        /// <summary>
        /// 副标题
        /// </summary>
        public string C_Subhead
        {
            get { return c_subhead; }
            set { c_subhead = value; }
        }
        private string c_version;
        /// <summary>
        /// 终端版本号
        /// </summary>
        public string C_Version
        {
            get { return c_version; }
            set { c_version = value; }
        }
        private string c_content_pic_name;
        /// <summary>
        /// 内容预览图名称
        /// </summary>
        public string C_Content_Pic_Name
        {
            get { return c_content_pic_name; }
            set { c_content_pic_name = value; }
        }

        private string c_content_pic_url;
        /// <summary>
        /// 内容预览图-
        /// </summary>
        public string C_Content_Pic_Url
        {
            get { return c_content_pic_url; }
            set { c_content_pic_url = value; }
        }
        private string c_tel;
        /// <summary>
        /// 申请试用号码
        /// </summary>
        public string C_Tel
        {
            get { return c_tel; }
            set { c_tel = value; }
        }
    }

    /// <summary>
    /// SupportArr wraps the support list for SupperInfo. The list is null until set.
    /// </summary>
    public class SupportArr
    {
        private List<Support> data;
        public List<Support> Data
        {
            get { return data; }
            set { data = value; }
        }
    }
    /// <summary>
    /// Support is one support item with an image, a display file and a preview picture.
    /// </summary>
    public class Support
    {
        private int id;
        /// <summary>
        /// id
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        private string name;
        /// <summary>
        /// 标题
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string img;
        /// <summary>
        /// 图片
        /// </summary>
        public string Img
        {
            get { return img; }
            set { img = value; }
        }

        private string file_name;
        /// <summary>
        /// 展示文件名称
        /// </summary>
        public string File_Name
        {
            get { return file_name; }
            set { file_name = value; }
        }
        private string file_url;
        /// <summary>
        /// 展示文件地址
        /// </summary>
        public string File_Url
        {
            get { return file_url; }
            set { file_url = value; }
        }
        private string content_pic;
        /// <summary>
        /// 内容预览图
        /// </summary>
        public string Content_Pic
        {
            get { return content_pic; }
            set { content_pic = value; }
        }
        /// <summary>
        /// File_Format is stored on its own and is not derived from File_Name. Setting File_Name to
        /// "a.pdf" leaves File_Format null.
        /// </summary>
        private string file_format;
        /// <summary>
        /// 文件格式
        /// </summary>
        public string File_Format
        {
            get { return file_format; }
            set { file_format = value; }
        }

        private int sort;
        /// <summary>
        /// 展示顺序
        /// </summary>
        public int Sort
        {
            get { return sort; }
            set { sort = value; }
        }
        private int online_status;
        /// <summary>
        /// 是否上线
        /// </summary>
        public int Online_Status
        {
            get { return online_status; }
            set { online_status = value; }
        }
    }
    /// <summary>
    /// problemArr wraps the question list for probleminfo. It is read as reply.Data.Data.
    /// </summary>
    public class problemArr
    {
        private List<problem> data;
        public List<problem> Data
        {
            get { return data; }
            set { data = value; }
        }
    }
    /// <summary>
    /// problem is one common-question item. It has only a title, a preview picture, an online flag
    /// and a sort value.
    /// </summary>
    public class problem
    {
        private int id;
        /// <summary>
        /// id
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        private string title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        private string content_pic;
        /// <summary>
        /// 内容预览图
        /// </summary>
        public string Content_Pic
        {
            get { return content_pic; }
            set { content_pic = value; }
        }

        private int online_status;
        /// <summary>
        /// 是否上线
        /// </summary>
        public int Online_Status
        {
            get { return online_status; }
            set { online_status = value; }
        }
        private int sort;
        /// <summary>
        /// 展示顺序
        /// </summary>
        public int Sort
        {
            get { return sort; }
            set { sort = value; }
        }

    }

    /// <summary>
    /// updatedata wraps a single updateentity, so updateinfo's version is read as
    /// reply.Data.Data.Version.
    /// </summary>
    public class updatedata
    {
        private updateentity data;
        public updateentity Data
        {
            get { return data; }
            set { data = value; }
        }
    }

    /// <summary>
    /// updateentity holds the latest version and where its upgrade file lives.
    /// </summary>
    public class updateentity
    {
        private string version;
        /// <summary>
        /// 版本
        /// </summary>
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        private string upgrade_file_url;
        /// <summary>
        /// 升级文件路径
        /// </summary>
        public string Upgrade_File_Url
        {
            get { return upgrade_file_url; }
            set { upgrade_file_url = value; }
        }
        private string upgrade_file_name;
        /// <summary>
        /// 升级文件名称
        /// </summary>
        public string Upgrade_File_Name
        {
            get { return upgrade_file_name; }
            set { upgrade_file_name = value; }
        }

        /// <summary>
        /// Oss_Url carries the same comment as Upgrade_File_Url but is a separate field. Nothing
        /// here combines or compares the two.
        /// </summary>
        private string oss_url;
        /// <summary>
        /// 升级文件路径
        /// </summary>
        public string Oss_Url
        {
            get { return oss_url; }
            set { oss_url = value; }
        }
    }
    /// <summary>
    /// 接口返回信息：状态（1成功，0失败）、提示信息和数据
    /// </summary>
    public class resultinfo<T>
    {
        /// <summary>
        /// By the class comment, 1 means success and 0 failure. Because an int defaults to 0, an
        /// envelope whose Status was never set reads as failure.
        /// </summary>
        private int status;
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        private string msg;
        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }
        /// <summary>
        /// Data starts as default(T). Every closed subclass below uses a class type for T, so Data
        /// is null until set, and callers should check it before walking into Data.Data.
        /// </summary>
        private T data;
        public T Data
        {
            get { return data; }
            set { data = value; }
        }
    }
    /// <summary>
    /// 登录返回
    /// </summary>
    public class baseinfo : resultinfo<LogIninfo> { }
    /// <summary>
    /// 版本升级记录返回
    /// </summary>
    public class recordInfo : resultinfo<UpdateRecordArr> { }
    /// <summary>
    /// 轮播广告列表返回
    /// </summary>
    public class BannerInfo : resultinfo<BannerArr> { }
    /// <summary>
    /// 轮播广告详情返回
    /// </summary>
    public class BannerDetailInfo : resultinfo<BannerEntity> { }
    /// <summary>
    /// 客户端列表返回
    /// </summary>
    public class ClientInfo : resultinfo<ClientArr> { }
    /// <summary>
    /// 技术支持列表返回
    /// </summary>
    public class SupperInfo : resultinfo<SupportArr> { }
    /// <summary>
    /// 常见问题列表返回
    /// </summary>
    public class probleminfo : resultinfo<problemArr> { }
    /// <summary>
    /// 更新信息返回
    /// </summary>
    public class updateinfo : resultinfo<updatedata> { }
    /// <summary>
    /// MessageInfo holds shared user-facing message text.
    /// </summary>
    public class MessageInfo
    {
        /// <summary>
        /// msg9001 is a static field that is neither const nor readonly. An assignment anywhere
        /// changes the text for every later reader. The text tells the user that data is abnormal
        /// and to check the network connection.
        /// </summary>
        public static string msg9001 = "数据异常，请检查网络连接！";
    }
}
