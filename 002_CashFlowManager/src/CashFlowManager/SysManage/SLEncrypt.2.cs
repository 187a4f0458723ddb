namespace CashFlowManager.SysManage
{
    public partial class SLEncrypt
    {
        // 混淆器在基类构造调用处放的代理调用；基类为 object，无事可做
        static void GRV6L1QlKklokROfXlL(object o) { }
    }
}
