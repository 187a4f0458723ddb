/*
 * Detects a running instance started from the same path. It locks the first byte of a temp file
 * named after the path, with \, / and : turned into underscores. If that byte is already locked,
 * Lock throws IOException and the method returns true. The first caller keeps its stream, and so
 * its lock, in m_lock.
 */
using System.IO;

namespace ZalneNex.Utility
{
    /// <summary>
    /// 程序单实例：临时目录下以启动路径命名的文件，独占锁定（Mono 的命名互斥体不跨进程）
    /// </summary>
    public static class AppSingle
    {
        //在进程的整个生命期内持有
        private static FileStream m_lock;

        //已有同一路径的实例在运行时返回真
        public static bool IsMutextExist(string strPath)
        {
            string strFile = Path.Combine(Path.GetTempPath(), strPath.Replace('\\', '_').Replace('/', '_').Replace(':', '_'));
            m_lock = new FileStream(strFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                m_lock.Lock(0, 1);
                return false;
            }
            catch (IOException)
            {
                m_lock.Close();
                return true;
            }
        }
    }
}
