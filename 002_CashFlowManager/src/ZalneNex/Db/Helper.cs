/*
 * Opens the page held in PublishLink through PublicFunc.ExecFile when ShowLinkPublish is called.
 */
namespace ZalneNex.Db
{
    /// <summary>
    /// 帮助菜单功能
    /// </summary>
    public class Helper
    {
        public string PublishLink = "http://www.vendor-site.example/mme/Others/About.aspx";

        //打开发布者网页
        public void ShowLinkPublish()
        {
            PublicFunc.ExecFile(PublishLink, false);
        }
    }
}
