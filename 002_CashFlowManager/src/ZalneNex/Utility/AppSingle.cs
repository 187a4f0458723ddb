using System.Threading;

namespace ZalneNex.Utility
{
    /// <summary>
    /// 程序单实例：以启动路径命名的互斥体
    /// </summary>
    public static class AppSingle
    {
        //在进程的整个生命期内持有
        private static Mutex m_mutex;

        //已有同一路径的实例在运行时返回真
        public static bool IsMutextExist(string strPath)
        {
            bool bNew;
            m_mutex = new Mutex(true, strPath.Replace('\\', '_').Replace('/', '_'), out bNew);
            return !bNew;
        }
    }
}
