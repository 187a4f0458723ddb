/*
 * Checks a web endpoint for a newer program version and, when one is found, fetches release notes
 * and reports the outcome as an integer state. Init starts a one-shot UI timer whose tick calls
 * Check, which sends the first request from a background thread. OnGetResponse handles both that
 * reply and a second request for the notes, telling them apart by request URI. Parsed values go
 * into instance fields that ShowUpdateDialog reads later, and every result reaches the handler
 * through CallHandler, which marshals it onto the parent control's UI thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.IO;
using System.Text;
using System.Reflection;

using ZalneNex.Utility;


namespace ZalneNex.Msg
{
    public class NewVersionChecker
    {
        /// <summary>
        /// States passed: -1 for an exception, 1 for a non-OK status, 2 when the reply is not plain
        /// text, 3 when the version file is incomplete or links off-site, 4 when already current,
        /// and 5 when a newer version exists and its notes are loaded.
        /// </summary>
        public delegate void CheckDelegate(int nState);

        private readonly string sURL = "";
        /// <summary>
        /// 60000 * 2 = 120000 ms, so the single check runs two minutes after Init.
        /// </summary>
        private readonly int nCheckFreq = 60000 * 2;
        private readonly string cCloudIni = "";
        private readonly string sCurVersion = "";

        public string m_strNewVersion;
        private string m_strContent = "";
        public string m_strDownloadLink;
        private string m_strMsgHead = "";
        private string m_strMoreInfoLink = "";
        private System.Windows.Forms.Timer _tmrCheck = null;
        private CheckDelegate _handler;
        public System.Windows.Forms.Control m_parent = null;

        /// <summary>
        /// Static, so client info set once applies to every checker; it is sent as the User-Agent
        /// of the version request.
        /// </summary>
        private static int m_nClientID;
        private static string m_strClientInfo = "";

        //保存客户端信息，检查更新时随请求发出
        public static void SetClientInfo(int nClientID, string strClientInfo)
        {
            m_nClientID = nClientID;
            m_strClientInfo = strClientInfo;
        }

        public event CheckDelegate m_eCheckHandler
        {
            add { _handler += value; }
            remove { _handler -= value; }
        }

        public NewVersionChecker(System.Windows.Forms.Control parent, CheckDelegate handler)
        {
            sCurVersion = "2.79.2013.709";
            sURL = "http://updates.example/count/Version";
            cCloudIni = "http://updates.example/count/CurVers.ini";
            m_strNewVersion = "";
            m_strDownloadLink = "http://download.example/bus/Home/xyCashManage-2.76.2012.611_F.exe";
            m_strMoreInfoLink = "http://updates.example/count/Info";
            _handler = handler;
            this.m_parent = parent;
            // With no handler given, the default one shows the update dialog on state 5 and
            // ignores every other state.
            if (_handler == null)
                _handler += OnCheckState;
        }

        void OnCheckState(int e)
        {
            if (e == 5)
            {
                ShowUpdateDialog();
            }
        }

        public void Init()
        {
            _tmrCheck = new System.Windows.Forms.Timer();
            _tmrCheck.Interval = nCheckFreq;
            _tmrCheck.Tick += OnTimerTick;
            _tmrCheck.Enabled = true;
        }

        void OnTimerTick(object e, EventArgs f)
        {
            // Disabled before checking so the timer acts as a one-shot delay and Check is not
            // repeated.
            _tmrCheck.Enabled = false;//stop timer
            Check();
        }

        void ShowUpdateDialog()
        {
            dlgMsgUpdate dlgTmp = new dlgMsgUpdate();
            string strMsg;
            dlgTmp.DownloadLink=m_strDownloadLink;
            dlgTmp.MoreInfoLink = m_strMoreInfoLink;
            dlgTmp.Content = m_strContent;
            strMsg = String.Format("New software version found [{0}].\n \n{1}", m_strNewVersion, m_strMsgHead);
            dlgMsg.Show("New software version found", strMsg, dlgTmp);
        }

        public void Check()
        {
            // Runs off the UI thread; the background flag lets the process exit while the thread
            // is still running.
            Thread iThread = new Thread(CheckReal);
            iThread.IsBackground = true;
            iThread.Start();
        }

        private void CheckReal()
        {
            HttpWebRequest iRQ1 = (HttpWebRequest)System.Net.HttpWebRequest.Create(sURL);
            iRQ1.UserAgent = m_nClientID + " " + m_strClientInfo;
            try
            {
                iRQ1.BeginGetResponse(
                    new AsyncCallback(OnGetResponse)
                    , iRQ1);
            }
            catch (System.Exception e)
            {
                PublicFunc.ShowExceptionErr(e, System.Reflection.MethodBase.GetCurrentMethod(), new string[] { sURL });
                CallHandler(-1);
            }
        }

        void OnGetResponse(IAsyncResult e)
        {
            if (!e.IsCompleted)
            {
                return;
            }
            HttpWebRequest iRQ1 = e.AsyncState as HttpWebRequest;
            try
            {
                // A failing HTTP status usually makes EndGetResponse throw a WebException, which
                // the catch turns into state -1.
                HttpWebResponse iRP1 = iRQ1.EndGetResponse(e) as HttpWebResponse;
                if (iRP1.StatusCode != HttpStatusCode.OK)
                {
                    iRP1.Close();
                    CallHandler(1);
                    return;
                }
                if (!iRP1.ContentType.Contains("text/plain"))
                {
                    iRP1.Close();
                    CallHandler(2);
                    return;
                }

                Stream iInStream = iRP1.GetResponseStream();
                //不带长度（分块传输）的回应也读到结束
                MemoryStream iMS = new MemoryStream();
                iInStream.CopyTo(iMS);
                byte[] iData = iMS.ToArray();
                int nLen = iData.Length;
                iInStream.Close();
                iRP1.Close();

                // The name is the current time from month down to second inside TEMP;
                // FileMode.Create replaces any file already there with that name.
                string strFile = String.Format("{0}\\{1}", Environment.GetEnvironmentVariable("TEMP").TrimEnd(new char[] { '\\' }), DateTime.Now.ToString("MMddHHmmss"));
                FileStream FS = new System.IO.FileStream(strFile, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                FS.Write(iData, 0, nLen);
                FS.Close();

                // One callback serves both requests: the reply to the version URL is parsed as an
                // ini, and any other reply is the notes text.
                if (iRQ1.RequestUri.ToString() == sURL)
                {
                    if (!GetVerInfo(strFile))
                    {
                        CallHandler(3);
                        return;
                    }
                    // Version compares each part numerically, so 1.2.10 is newer than 1.2.9; a
                    // malformed NewestVer throws and ends in state -1.
                    if (new Version(sCurVersion) < new Version(m_strNewVersion))
                    {
                        // The notes request reuses this callback, so state 5 is reported only
                        // after this second reply arrives.
                        HttpWebRequest iRQ2 = (HttpWebRequest)System.Net.HttpWebRequest.Create(cCloudIni);
                        iRQ2.BeginGetResponse(new AsyncCallback(OnGetResponse), iRQ2);
                    }
                    else
                    {
                        CallHandler(4);
                    }
                }
                else
                {
                    // Encoding.Default reads the notes with the system's ANSI code page.
                    StreamReader iSR = new StreamReader(strFile, Encoding.Default);
                    m_strContent = (string)iSR.ReadToEnd();
                    iSR.Close();
                    CallHandler(5);
                }
            }
            catch (System.Exception ex)
            {
                PublicFunc.ShowExceptionErr(ex, System.Reflection.MethodBase.GetCurrentMethod(), new string[0]);
                CallHandler(-1);
            }
        }

        void CallHandler(int nState)
        {
            // Without a window handle BeginInvoke cannot marshal, so the state is dropped; with
            // one, the handler runs later on the UI thread.
            if(m_parent.IsHandleCreated)
               m_parent.BeginInvoke(_handler, new Object[] { nState });
        }

        /// <summary>
        /// Reads four keys from section Ver in order; the first empty or rejected one returns
        /// false, leaving the fields set from earlier keys already changed.
        /// </summary>
        bool GetVerInfo(string strFile)
        {
            Ini iIni;
            string strTmp;

            iIni = new Ini(strFile);
            strTmp = "";

            strTmp = (string)iIni.IniReadValue("Ver", "NewestVer").Trim();
            if ("" == strTmp)
            {
                return false;
            }
            m_strNewVersion = strTmp;

            strTmp = (string)iIni.IniReadValue("Ver", "CurrentMsg").Trim();
            if ("" == strTmp)
            {
                return false;
            }
            m_strMsgHead = strTmp;

            //链接只认本来的下载、信息站点，改过的回应指不到别处
            strTmp = (string)iIni.IniReadValue("Ver", "ClientLink").Trim();
            if ("" == strTmp || !IsSameSite(strTmp, m_strDownloadLink))
            {
                return false;
            }
            m_strDownloadLink = strTmp;

            strTmp = iIni.IniReadValue("Ver", "InfoLink").Trim();
            if ("" == strTmp || !IsSameSite(strTmp, m_strMoreInfoLink))
            {
                return false;
            }
            m_strMoreInfoLink = strTmp;
            return true;
        }

        //两个链接的协议、主机和端口是否相同
        static bool IsSameSite(string strLink, string strOwn)
        {
            Uri iUri;
            // For example, a link on https compared with an own link on http gives different left
            // parts and fails; an unparsable link fails through TryCreate.
            return Uri.TryCreate(strLink, UriKind.Absolute, out iUri)
                && iUri.GetLeftPart(UriPartial.Authority) == new Uri(strOwn).GetLeftPart(UriPartial.Authority);
        }
    }
}
