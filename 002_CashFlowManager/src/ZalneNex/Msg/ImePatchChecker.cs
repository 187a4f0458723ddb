/*
 * Checks, one minute after Init, whether an IME correction package is recorded on the machine, and
 * shows a download prompt if it is not. Init starts a Windows Forms timer whose tick handler stops
 * it and calls Check. Check treats OS major version 6 or higher as not needing the package.
 * Otherwise it searches the servicing package subkey names under HKEY_LOCAL_MACHINE for the patch
 * name.
 */
namespace ZalneNex.Msg
{
	public class ImePatchChecker
	{
	 private readonly string packagesKeyPath;
	 private readonly string patchName;
	 /// <summary>
	 /// Delay in milliseconds before the single check; 60000 gives one minute after Init.
	 /// </summary>
	 private readonly int checkInterval;
		/// <summary>
		/// Created in Init, so Check can be called on its own without a timer.
		/// </summary>
		System.Windows.Forms.Timer timer;
		//生成処理
		public ImePatchChecker()
		{
			packagesKeyPath ="\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Component Based Servicing\\Packages";
			patchName ="KB971513-v2" /*IME修正*/;
			checkInterval = 60000;
		}

		//初期化
		public void Init()
		{
			// A Windows Forms timer raises Tick through the creating thread's message loop, so the
			// dialog is shown on that thread.
			timer= new System.Windows.Forms.Timer();
			SetTimerInterval(timer,checkInterval);
			SetTimerEnabled(timer,true);
			AddTimerTick(timer,new System.EventHandler(OnTimerTick));
		}
		
		//タイマ割込
		void OnTimerTick(object s_,System.EventArgs e_)
		{
		 dlgMsgImeDownload dgKorea;
		 string sMsgs;
			// Disabling the timer before anything else makes the check and prompt happen once per
			// Init instead of every minute.
			SetTimerEnabled(timer,false);
			if(!Check()){
			 //確認を促すメッセージを表示
				dgKorea= new dlgMsgImeDownload();
				sMsgs =System.String.Format("Windows XPのままだと文字入力に必要なフォントが不足しているので、\r\nMicrosoftから[日本語入力プログラム(IME)の補正プログラム]をインストールしてください\r\nあなたは、ダウンロードページを開きますか？ ",new object[0]);
				ZalneNex.Msg.dlgMsg.Show("パッチがインストールされていません",sMsgs,dgKorea);
			}
		}
		
		//チェック
		public bool Check()
		{
		 System.OperatingSystem s;
		 Microsoft.Win32.RegistryKey xkey;
		 string sName;
		 bool blRes = false;
		 string[] astrKeys;
		 int idx;
			s =System.Environment.OSVersion;
			// Major version 6 or higher returns true before any registry access, so the prompt
			// never appears there.
			if(s.Version .Major >=6){
				return true;
			};
			xkey =Microsoft.Win32.Registry.LocalMachine.OpenSubKey(packagesKeyPath);
			// A missing packages key counts as not installed, so the prompt is shown.
			if(xkey ==null){
				return false;
			}
			// An empty subkey list leaves blRes false.
			astrKeys =xkey.GetSubKeyNames();
			for(idx =0;idx <astrKeys.Length;idx++){
				sName =astrKeys[idx];
				// Substring match: any package subkey name that contains the patch name, with any
				// text before or after it, counts as installed, and the loop stops at the first
				// hit.
				if(sName.Contains(patchName)){
					 blRes=true;
					break;
				}
			};
			// The key is closed on both the found and not-found paths before returning.
			xkey.Close();
			return blRes;
		}
		
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	internal static void SetTimerInterval(object _o, int _v)
	{
		((System.Windows.Forms.Timer)_o).Interval =_v;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	internal static void AddTimerTick(object _o, object _v)
	{
		((System.Windows.Forms.Timer)_o).Tick +=(System.EventHandler)_v;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	internal static void SetTimerEnabled(object _o, bool _v)
	{
		((System.Windows.Forms.Timer)_o).Enabled =_v;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	internal static object FormatString(object _o, object _v)
	{
		return string.Format((string)_o,(object[])_v);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	internal static void ShowMessage(object _o, object _v, object _v2)
	{
		dlgMsg.Show((string)_o,(string)_v,(IMsgHandler)_v2);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	internal static object GetOsVersion()
	{
		return System.Environment.OSVersion;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	internal static object GetVersion(object _o)
	{
		return ((System.OperatingSystem)_o).Version ;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	internal static int GetMajorVersion(object _o)
	{
		return ((System.Version)_o).Major ;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	internal static object OpenRegistryKey(object _o, object _v)
	{
		return ((Microsoft.Win32.RegistryKey)_o).OpenSubKey((string)_v);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	internal static object ListSubKeys(object _o)
	{
		return ((Microsoft.Win32.RegistryKey)_o).GetSubKeyNames();
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]	internal static bool ContainsText(object _o, object _v)
	{
		return ((string)_o).Contains((string)_v);
	}
	}
}
