/*
 * Tests the platform's Service, DataTransform and Common helpers against the shared ApiServer,
 * reading the answers it builds from data.json into the program's model classes. The tests cover
 * parsing of the login, record, client, banner, support, problem and update answers. They also
 * cover the version comparison used for update checks, saved-password encoding, and downloading
 * and unpacking a course package from the file store.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using BrateTro.PlatForm;
using BrateTro.Service;
using Xunit;

namespace BrateTro.Tests
{
    /// <summary>
    /// The WPF program's non-UI code, kept off the paths that open a window.
    /// </summary>
    [Collection("api")]
    public class PlatFormTests
    {
        [Fact]
        public void A_login_answer_is_read_into_baseinfo_with_its_organisation_clients()
        {
            baseinfo info = DataTransform.getBaseInfoFromStr(Service.Service.LoginIn("student1", "abc123"));
            Assert.Equal(1, info.Status);
            Assert.Equal(1, info.Data.Org_Id);
            Assert.Equal(new[] { 1, 12 }, info.Data.Org_Client.Select(c => c.Sub_Num));
            Assert.Equal(new[] { 1, 2 }, info.Data.Org_Client.Select(c => c.Type));
            Assert.Equal("v1.2.0.0", info.Data.Org_Client[1].Version);

            // An empty answer, as Service gives when no server answers, is expected to parse to
            // null rather than throw.
            Assert.Null(DataTransform.getBaseInfoFromStr(""));
        }

        [Theory]
        [InlineData("v3.0.0.0", "v2.9.9.9", true)]
        [InlineData("v2.2.0.0", "v2.1.9.9", true)]
        [InlineData("v2.1.2.0", "v2.1.1.9", true)]
        [InlineData("v2.1.1.1", "v2.1.1.0", true)]
        [InlineData("v2.1.1.0", "v2.1.1.0", false)]
        [InlineData("v2.1.0.9", "v2.1.1.0", false)]
        [InlineData("v1.9.9.9", "v2.0.0.0", false)]
        [InlineData("v2.1.1", "v2.1.0.0", false)]
        [InlineData("v2.x.1.0", "v2.1.0.0", false)]
        public void NeedUpdate_only_for_a_newer_well_formed_version(string webv, string localv, bool expected)
        {
            Assert.Equal(expected, Common.NeedUpdate(webv, localv));
        }

        [Fact]
        public void Saved_password_decodes_to_what_was_encoded()
        {
            string encoded = Common.EncodeBase64("密码pass123");
            Assert.NotEqual("密码pass123", encoded);
            // The encoding must differ from plain UTF-8 Base64 yet round-trip exactly, Chinese
            // characters included.
            Assert.NotEqual(System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("密码pass123")), encoded);
            Assert.Equal("密码pass123", Common.DecodeBase64(encoded));
        }

        [Fact]
        public void Record_list_of_a_client()
        {
            Assert.Equal(new[] { "首次发布", "修复已知问题" }, Common.getRecordList(1).Select(r => r.Upgrade_Desc));
            Assert.Null(DataTransform.getRecordList("not json"));
        }

        [Fact]
        public void Client_info_of_a_client()
        {
            ClientInfo info = DataTransform.loadClientInfo(3);
            Assert.Equal(1, info.Status);
            Assert.Equal("速读训练", Assert.Single(info.Data.Data).Name);
        }

        [Fact]
        public void Banner_list_and_banner_detail()
        {
            BannerInfo list = DataTransform.loadBannerList(Service.Service.GetBannerList());
            Assert.Equal(new[] { 1, 2 }, list.Data.Data.Select(b => b.Type));
            Assert.Null(DataTransform.loadBannerList(""));

            // C_Subhead comes from the client that banner 1 links to, which ApiServer's
            // BannerDetail copies with a c_ prefix. Id 99 gets a status-0 answer, which
            // loadBannerDetail is expected to turn into null.
            BannerDetail detail = DataTransform.loadBannerDetail(1);
            Assert.Equal("美术启蒙课程", detail.C_Subhead);
            Assert.Equal("banner1_content.png", detail.Content_Pic_Name);
            Assert.Null(DataTransform.loadBannerDetail(99));
        }

        [Fact]
        public void Support_and_problem_lists()
        {
            Assert.Equal(new[] { "pdf", "docx" }, DataTransform.loadSupportList().Select(s => s.File_Format));
            Assert.Equal("忘记密码怎么办？", DataTransform.loadProblemList().First().Title);
        }

        [Fact]
        public void Platform_update_is_found_newer_than_this_version()
        {
            updateentity update = DataTransform.loadUpdataEntity();
            Assert.Equal("platform/BrateTro.PlatForm.zip", update.Oss_Url);
            Assert.True(Common.NeedUpdate(update.Version, Common.g_version));
        }

        [Fact]
        public void A_course_package_downloads_and_unpacks_to_the_exe_that_project_ini_names()
        {
            baseinfo info = DataTransform.getBaseInfoFromStr(Service.Service.LoginIn("teacher1", "123456"));
            Org_Client client = info.Data.Org_Client[0];
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string zip = Path.Combine(folder, client.File_Name);
            // ApiServer sets Oss_PreFix to its own address plus oss/, and its GET handler serves
            // the rest of the path from the oss folder beside data.json.
            WebResponse response = WebRequest.Create(info.Data.Oss_PreFix + client.File_Url + client.File_Name).GetResponse();
            using (Stream netStream = response.GetResponseStream())
            using (Stream fileStream = new FileStream(zip, FileMode.Create))
            {
                netStream.CopyTo(fileStream);
            }
            // ApiServer sets ContentLength64 to the file's byte count, so a truncated copy fails
            // here.
            Assert.Equal(response.ContentLength, new FileInfo(zip).Length);
            Common.UnZip(zip, folder);
            string exe = Path.Combine(folder, "main.exe");
            Assert.True(File.Exists(exe));

            // The update package unpacked over the installed files replaces them.
            byte[] installed = File.ReadAllBytes(exe);
            string update = Path.Combine(folder, client.Upgrade_File_Name);
            new WebClient().DownloadFile(info.Data.Oss_PreFix + client.Upgrade_File_Url + client.Upgrade_File_Name, update);
            // The upgrade zip is unpacked both over the install and into a clean "fresh" folder,
            // so the overwritten main.exe can be compared with the package's own copy.
            Common.UnZip(update, folder);
            Common.UnZip(update, Path.Combine(folder, "fresh"));
            Assert.NotEqual(installed, File.ReadAllBytes(exe));
            Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "fresh", "main.exe")), File.ReadAllBytes(exe));
            Directory.Delete(folder, true);
        }
    }
}
