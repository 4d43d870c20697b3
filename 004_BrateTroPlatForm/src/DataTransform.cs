/*
 * Turns JSON replies from the service layer into response wrapper types using
 * JavaScriptSerializer. The two methods that take a string parse text the caller already has. The
 * load methods call Service.Service themselves and, except for loadClientInfo, unwrap the payload
 * found at Data.Data. Every failure comes back as null. Some methods also show the exception
 * through Common.showMsgInfo; getRecordList and loadBannerList stay silent.
 */
using System;
using System.Collections.Generic;
using BrateTro.Service;
using System.Web.Script.Serialization;

namespace BrateTro.PlatForm
{
    public class DataTransform
    {
        /// <summary>
        /// Null or empty input returns null without a dialog; a parse error shows the exception
        /// message and returns null.
        /// </summary>
        public static baseinfo getBaseInfoFromStr(string datastr)
        {
            if (!string.IsNullOrEmpty(datastr))
            {
                try
                {
                    JavaScriptSerializer jc = new JavaScriptSerializer();
                    baseinfo model = jc.Deserialize<baseinfo>(datastr);
                    return model;
                }
                catch (Exception ex)
                {
                    Common.showMsgInfo(ex.Message);
                    return null;
                }
            }
            else
                return null;
        }


        /// <summary>
        /// Common.getRecordList treats a null result as a format error. Parse errors here are
        /// swallowed without any message.
        /// </summary>
        public static recordInfo getRecordList(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                try
                {
                    JavaScriptSerializer jc = new JavaScriptSerializer();
                    recordInfo model = jc.Deserialize<recordInfo>(str);
                    return model;
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
           
        }

        /// <summary>
        /// Same contract as getRecordList: null for empty or unparsable text, with no dialog.
        /// </summary>
        public static BannerInfo loadBannerList(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                try
                {
                    JavaScriptSerializer jc = new JavaScriptSerializer();
                    BannerInfo model = jc.Deserialize<BannerInfo>(str);
                    return model;
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
           
        }

        /// <summary>
        /// The service call is outside the try, so only deserialization errors are shown here. Null
        /// is returned when any level of banner.Data.Data is missing.
        /// </summary>
        public static BannerDetail loadBannerDetail(int id)
        {
            BannerDetail detail = null;
            string str = BrateTro.Service.Service.GetBannerDetail(id);
            try
            {
                JavaScriptSerializer jc = new JavaScriptSerializer();
                BannerDetailInfo banner = jc.Deserialize<BannerDetailInfo>(str);
                if (banner != null && banner.Data != null && banner.Data.Data != null)
                {
                    detail  = banner.Data.Data;
                }
            }
            catch(Exception ex)
            {
                Common.showMsgInfo(ex.Message);

            }
            return detail;
        }

        /// <summary>
        /// Unlike the other load methods, this returns the whole ClientInfo wrapper without
        /// checking its contents. The service call is inside the try, so its exceptions are shown
        /// too and null is returned.
        /// </summary>
        public static ClientInfo loadClientInfo(int id)
        {
            ClientInfo info = null;

            try
            {
                string resultStr = BrateTro.Service.Service.GetClientList(id);
                JavaScriptSerializer jc = new JavaScriptSerializer();
                info = jc.Deserialize<ClientInfo>(resultStr);
                return info;
            }
            catch(Exception ex)
            {
                Common.showMsgInfo(ex.Message);

            }
            return null;
        }

        /// <summary>
        /// 加载技术支持分类列表
        /// </summary>
        /// <returns></returns>
        public static List<Support> loadSupportList()
        {
            // Stays null unless the reply has a non-null Data.Data, so callers get null both on a
            // parse failure and on an empty envelope.
            List<Support> m_SupportList = null;

            string jsonstr = Service.Service.GetSupperList();
            try
            {
                JavaScriptSerializer jc = new JavaScriptSerializer();
                SupperInfo m_SupperInfo = jc.Deserialize<SupperInfo>(jsonstr);
                if (m_SupperInfo != null && m_SupperInfo.Data != null && m_SupperInfo.Data.Data != null)
                {
                    m_SupportList = m_SupperInfo.Data.Data;
                }
            }
            catch (Exception ex)
            {
                Common.showMsgInfo(ex.Message);
            }
            return m_SupportList;
        }


        /// <summary>
        /// Same pattern as loadSupportList: null on a parse failure or when Data.Data is missing.
        /// </summary>
        public static List<problem> loadProblemList()
        {
            List<problem> m_ProblemList = null;

            string jsonstr = Service.Service.GetProblemList();
            try
            {
                JavaScriptSerializer jc = new JavaScriptSerializer();
                probleminfo m_ProblemInfo = jc.Deserialize<probleminfo>(jsonstr);
                if (m_ProblemInfo != null && m_ProblemInfo.Data != null && m_ProblemInfo.Data.Data != null)
                {
                    m_ProblemList = m_ProblemInfo.Data.Data;
                }
            }
            catch (Exception ex)
            {
                Common.showMsgInfo(ex.Message);
            }
            return m_ProblemList;
        }



        /// <summary>
        /// Same pattern again; the update entity is taken from Data.Data, or null when any level is
        /// missing.
        /// </summary>
        public static updateentity loadUpdataEntity()
        {
            updateentity m_updateentity = null;
            string jsonstr = Service.Service.GetUpdateInfo();
            try
            {
                JavaScriptSerializer jc = new JavaScriptSerializer();
                updateinfo m_updateobj= jc.Deserialize<updateinfo>(jsonstr);
                if (m_updateobj != null && m_updateobj.Data != null && m_updateobj.Data.Data != null)
                {
                    m_updateentity = m_updateobj.Data.Data;
                }
            }
            catch (Exception ex)
            {
                Common.showMsgInfo(ex.Message);
            }
            return m_updateentity;
        }
    }
}
