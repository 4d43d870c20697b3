/*
 * Calls each Service method against the shared ApiServer and deserialises the raw JSON it returns
 * into the program's model types with JavaScriptSerializer. The model field names must therefore
 * map onto the server's keys. Login is checked in its platform, with-client and course forms and
 * for refusals, and the list and detail calls for their contents. NewParaList, UnicodeToString and
 * uncode are checked on fixed input. The last test repoints the static ApiPath that every test in
 * the collection shares and restores it in finally.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using BrateTro.Service;
using Xunit;

namespace BrateTro.Tests
{
    [Collection("api")]
    public class ServiceTests
    {
        private readonly ApiStubFixture stub;

        /// <summary>
        /// xUnit injects the collection's single ApiStubFixture, which is kept here only to restore
        /// ApiPath.
        /// </summary>
        public ServiceTests(ApiStubFixture stub)
        {
            this.stub = stub;
        }

        private static T Read<T>(string json)
        {
            return new JavaScriptSerializer().Deserialize<T>(json);
        }

        [Fact]
        public void Login_in_its_three_forms_gives_the_organisation_and_the_client_asked_for()
        {
            baseinfo first = Read<baseinfo>(Service.Service.LoginIn("teacher1", "123456"));
            // Two logins in a row must give different tokens, since ApiServer's Login makes a new
            // GUID for each.
            baseinfo second = Read<baseinfo>(Service.Service.LoginIn("teacher1", "123456"));
            Assert.Equal(1, first.Status);
            Assert.Equal(11, first.Data.User_Id);
            Assert.Equal("星光教育", first.Data.Org_Name);
            Assert.Equal(new[] { 1, 2 }, first.Data.Org_Client.Select(c => c.Id));
            // Without a client id, ApiServer returns client_data as null.
            Assert.Null(first.Data.Client_Data);
            Assert.False(string.IsNullOrEmpty(first.Data.Token));
            Assert.NotEqual(first.Data.Token, second.Data.Token);

            // Client 2 belongs to this user's organisation, so its data comes back in Client_Data.
            baseinfo withClient = Read<baseinfo>(Service.Service.LoginIn("teacher1", "123456", "2"));
            Assert.Equal(2, withClient.Data.Client_Data.Id);
            Assert.Equal("", withClient.Data.Client_Data.Cover_Pic);
            Assert.Equal("memory.png", withClient.Data.Client_Data.Cover_Pic_Name);

            baseinfo project = Read<baseinfo>(Service.Service.LoginInProject("teacher2", "654321", 3));
            Assert.Equal(1, project.Status);
            Assert.Equal("速读训练", project.Data.Client_Data.Name);
        }

        [Fact]
        public void Login_refuses_a_wrong_password_and_a_client_outside_the_organisation()
        {
            baseinfo wrong = Read<baseinfo>(Service.Service.LoginIn("teacher1", "654321"));
            Assert.Equal(0, wrong.Status);
            Assert.False(string.IsNullOrEmpty(wrong.Msg));
            Assert.Null(wrong.Data);

            // Client 3 is outside this user's organisation, so Login answers with status 0 and no
            // data.
            baseinfo outside = Read<baseinfo>(Service.Service.LoginInProject("teacher1", "123456", 3));
            Assert.Equal(0, outside.Status);
            Assert.Null(outside.Data);
        }

        [Fact]
        public void Record_list_holds_the_records_of_that_client()
        {
            recordInfo records = Read<recordInfo>(Service.Service.GetUpdateRecordList(1));
            Assert.Equal(new[] { "v1.0.0.0", "v1.0.1.0" }, records.Data.Data.Select(r => r.Version));
            Assert.Single(Read<recordInfo>(Service.Service.GetUpdateRecordList(2)).Data.Data);
        }

        [Fact]
        public void Client_tel_answers_for_a_known_client_and_refuses_an_unknown_one()
        {
            Dictionary<string, object> tel = Read<Dictionary<string, object>>(Service.Service.GetClientTel(3));
            // The tel answer has no typed model here, so its data is read as a nested dictionary.
            Assert.Equal("400-200-0003", ((Dictionary<string, object>)tel["data"])["tel"]);
            // An unknown client gives a status-0 answer, which is read through baseinfo only for
            // its Status.
            Assert.Equal(0, Read<baseinfo>(Service.Service.GetClientTel(99)).Status);
        }

        [Fact]
        public void Client_list_gives_that_client()
        {
            ClientInfo info = Read<ClientInfo>(Service.Service.GetClientList(2));
            Client client = Assert.Single(info.Data.Data);
            Assert.Equal(2, client.ID);
            Assert.Equal("memory.zip", client.File_name);
            Assert.Equal("400-100-0002", client.Tel);
        }

        [Fact]
        public void Banner_list_gives_every_banner()
        {
            BannerInfo list = Read<BannerInfo>(Service.Service.GetBannerList());
            Assert.Equal(new[] { "美术新课上线", "记忆训练营" }, list.Data.Data.Select(b => b.Title));
        }

        [Fact]
        public void Banner_detail_with_its_linked_client_and_none_for_an_unknown_id()
        {
            // The detail sits two levels down, in Data.Data, because OkData wraps it. C_Version
            // and C_Tel come from the linked client.
            BannerDetail detail = Read<BannerDetailInfo>(Service.Service.GetBannerDetail(2)).Data.Data;
            Assert.Equal("记忆训练营", detail.Title);
            Assert.Equal("记忆训练", detail.Client_Name);
            Assert.Equal("v1.2.0.0", detail.C_Version);
            Assert.Equal("400-100-0002", detail.C_Tel);

            BannerDetailInfo unknown = Read<BannerDetailInfo>(Service.Service.GetBannerDetail(99));
            Assert.Equal(0, unknown.Status);
            Assert.Null(unknown.Data);
        }

        [Fact]
        public void Support_list_gives_every_support()
        {
            Assert.Equal(new[] { "安装说明", "使用手册" }, Read<SupperInfo>(Service.Service.GetSupperList()).Data.Data.Select(s => s.Name));
        }

        [Fact]
        public void Problem_list_gives_every_problem()
        {
            Assert.Equal(2, Read<probleminfo>(Service.Service.GetProblemList()).Data.Data.Last().ID);
        }

        [Fact]
        public void Update_info_gives_the_platform_version()
        {
            updateinfo info = Read<updateinfo>(Service.Service.GetUpdateInfo());
            Assert.Equal("v2.1.2.0", info.Data.Data.Version);
            Assert.Equal("BrateTro.PlatForm.zip", info.Data.Data.Upgrade_File_Name);
        }

        [Fact]
        public void NewParaList_keeps_each_pair_and_adds_the_key()
        {
            List<parabase> list = Service.Service.NewParaList(new Dictionary<string, string> { { "id", "7" }, { "name", "a" } });
            // Pairs are expected in the dictionary's insertion order, with the key entry appended
            // last.
            Assert.Equal(new[] { "id=7", "name=a", "key=YOUR_API_KEY" }, list.Select(p => p.Parakey + "=" + p.ParaValue));
        }

        [Fact]
        public void UnicodeToString_reads_each_escape()
        {
            Assert.Equal("中文A", Service.Service.UnicodeToString("\\u4e2d\\u6587\\u0041"));
        }

        [Fact]
        public void uncode_turns_each_escape_into_its_character()
        {
            // uncode is expected to accept an upper-case \U escape too and to leave plain text
            // unchanged.
            Assert.Equal("中文abc", Service.Service.uncode(@"\u4e2d\U6587abc"));
        }

        [Fact]
        public void An_api_path_that_nothing_answers_gives_an_empty_string()
        {
            // Port 1 on loopback normally has no listener, so the connection fails and LoginIn is
            // expected to return an empty string.
            Service.Service.ApiPath = "http://127.0.0.1:1";
            try
            {
                Assert.Equal("", Service.Service.LoginIn("teacher1", "123456"));
            }
            finally
            {
                Service.Service.ApiPath = stub.ApiPath;
            }
        }
    }
}
