using System.Windows.Forms;

namespace ZalneNex.Msg
{
    /// <summary>
    /// 消息处理器接口
    /// </summary>
    public interface IMsgHandler
    {
        /// <summary>
        /// 消息处理
        /// </summary>
        void Show();
    }
}
