/*
 * Handles dlgMsg's 查看 button by passing the page in DownloadLink to PublicFunc.ExecFile.
 */
namespace ZalneNex.Msg
{
    /// <summary>
    /// 输入法补丁提示的处理：打开补丁的下载页
    /// </summary>
    public class dlgMsgImeDownload : IMsgHandler
    {
        public string DownloadLink = "http://support.microsoft.com/kb/971513";

        public void Show()
        {
            PublicFunc.ExecFile(DownloadLink, false);
        }
    }
}
