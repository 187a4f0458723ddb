using System;

namespace ZalneNex.Interface
{
    /// <summary>
    /// 可刷新数据的窗口
    /// </summary>
    public interface IRefresh
    {
        void RefreshData(object sender, EventArgs e);
    }

    /// <summary>
    /// 可导出数据的窗口
    /// </summary>
    public interface IExport
    {
        void Export();
    }

    /// <summary>
    /// 可打印的窗口
    /// </summary>
    public interface IPrint
    {
        void Print(bool bPreview);
    }
}
