/*
 * Each caller gets a new random database file under the temp folder, opened through a newly
 * created DataMgr instance; a failed open fails the test.
 */
using System.IO;
using CashFlowManager.Data;
using Xunit;

namespace Tests
{
    // 测试用数据库：临时文件，由程序自己的 DataMgr 打开并建表
    static class TestDb
    {
        public static string Open()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
            DataMgr.CreateInstance();
            Assert.True(DataMgr.ThisObj.OpenDb(path));
            return path;
        }
    }
}
