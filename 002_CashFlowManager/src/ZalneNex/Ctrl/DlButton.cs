/*
 * Plain Button subclass whose StyleController only stores whatever value is assigned.
 */
using System.Windows.Forms;

namespace ZalneNex.Ctrl
{
    /// <summary>
    /// 平面按钮；StyleController 只保存所设的样式控制器
    /// </summary>
    public class DlButton : Button
    {
        public object StyleController { get; set; }
    }
}
