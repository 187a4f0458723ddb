using System.Windows.Forms;

namespace ZalneNex.Utility
{
    /// <summary>
    /// 帮助类型分部枚举
    /// </summary>
    public enum HelpType
    {
        //软件简介 客户设置 账户设置 基本信息设置 收入记账 支出记账 应收款项 应付款项 转账取款
        //应收入账 应付入账 历史明细统计 当日明细统计 应收应付 转账统计 账户余额统计 日汇总统计
        //客户收支统计 收支项目分析 收支趋势分析 备份还原 初始化 密码设置 锁定
        软件简介, 
        /// <summary>
        /// Values count up from 软件简介 = 0, so this is 1; inserting or reordering members shifts
        /// every later value.
        /// </summary>
        客户设置,
        账户设置,
        基本信息设置,
        收入记账,
        支出记账,
        应收款项,
        应付款项,
        转账取款,
        应收入账,
        应付入账,
        历史明细统计,
        当日明细统计,
        应收应付,
        转账统计,
        账户余额统计, 
        日汇总统计,
        客户收支统计, 
        收支项目分析, 
        收支趋势分析,
        备份还原,
        初始化,
        密码设置,
        锁定
    }
}
