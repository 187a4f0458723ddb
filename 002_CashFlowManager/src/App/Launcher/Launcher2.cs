/*
 * Starts the desktop application. It initialises the library and bootstrap, then refuses to run if
 * another instance already holds the mutex for the startup path. After that it opens the database
 * file in the base directory, shows the login dialog, and only then runs the main form. The static
 * constructor builds AppTitleFormat from a table string and DataMgr.AppVersion before Main reads
 * it.
 */
namespace App.Launcher
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using AppState;
    using CashFlowManager.Data;
    using CashFlowManager.SysManage;
    using ZalneNex;
    using ZalneNex.Utility;
    using StringTable;

    internal static class Launcher2
    {
        /// <summary>
        /// Set once in the static constructor and used as the application name in the
        /// duplicate-instance notice.
        /// </summary>
        public static string AppTitleFormat;

        // Methods
        [STAThread, MethodImpl(MethodImplOptions.NoInlining)]
        private static void Main()
        {
            CashFlowManager.Main main;
            string dbname;
            dlgLogin login;
            LibraryInit.kLjw4iIsCLsZtxc4lksN0j();
            if (AppSingle.IsMutextExist(Application.StartupPath))
            {
                // The notice says application {0} is already running and that running several
                // copies at once causes errors.
                MessageBox.Show(string.Format("应用程序{0}已运行，同时多个运行本程序会出错！", AppTitleFormat), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Application.Exit();
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AppBootstrap.aufuPLMzmFSqa();
            main = new CashFlowManager.Main();
            DataMgr.CreateInstance();
            // The table string is appended with no separator added, so any path layout has to come
            // from the string itself.
            dbname = AppDomain.CurrentDomain.BaseDirectory + Strings.mekQMTc7JW(94208);
            // If the database fails to open, the table error message is shown and Main returns
            // before login, so the message loop never starts.
            if (!DataMgr.ThisObj.OpenDb(dbname))
            {
                PublicFunc.MsgError(Strings.mekQMTc7JW(94220));
                return;
            }
            login = new dlgLogin();
            // Only Cancel stops startup; any other dialog result goes on to Application.Run.
            if (login.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            Application.Run(main);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Launcher2()
        {
            InitializeLibrary();
            // FormatMessage casts its first argument to string, so the table entry acts as a
            // composite format with the version as argument {0}.
            AppTitleFormat = (string)FormatMessage(Strings.mekQMTc7JW(94294), GetAppVersion());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeLibrary()
        {
            LibraryInit.kLjw4iIsCLsZtxc4lksN0j();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppVersion()
        {
            return DataMgr.AppVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatMessage(object format, object arg)
        {
            return string.Format((string) format, arg);
        }
    }
}
