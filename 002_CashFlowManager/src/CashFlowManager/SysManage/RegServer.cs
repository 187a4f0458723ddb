/*
 * Keeps a registration name, a serial and a user id in one registry section through Regs, and
 * works out the remaining trial days. The constructor sets the section and value names, sets the
 * static SLEncrypt key and vector, and creates a user id if none is stored. A serial is the DES
 * encryption of a name, and IsReg decrypts the stored serial and compares it with the stored name.
 * The constructor must run before GetSN, GetNameBySN or IsReg, because they depend on the
 * SLEncrypt settings it sets.
 */
using System;
using System.Windows.Forms;
using ZalneNex.Utility;
using System.Security.Cryptography;

namespace CashFlowManager.SysManage
{
    public class RegServer
    {
        public static string USER_NAME = "xTest";
        public static string USER_ID = "8612131";
        public string REG_SEC;
        public string KEY_DATE;//注册日期时间Key
        public string KEY_NAME;//注册者姓名Key
        public string KEY_SN;  //注册标识Key
        public string KEY_ID;  //用户ID
        public int TRY_DAYS;   //可以试用天数

        /// <summary>
        /// Each new instance replaces the one held here.
        /// </summary>
        public static RegServer ThisObj; //用于类外部得到本对象

        public RegServer()
        {
            string strName = "";

            ThisObj = this;

            REG_SEC = "Reg_Key";
            KEY_DATE = "o_KEY";
            KEY_NAME = "a_IY";
            KEY_SN = "b_PK";
            KEY_ID = "zId";
            TRY_DAYS = 30;

            SLEncrypt.EncryptVect = "YOUR_IV_";
            SLEncrypt.EncryptKey = "YOUR_KEY";

            ZalneNex.Utility.Regs.ReadItem(REG_SEC, KEY_ID, ref strName);
            // On first run no id is stored, so a 14-digit timestamp (year through second) is
            // written and kept for later runs.
            if (strName == "")
            {
                strName = DateTime.Now.ToString("yyyyMMddHHmmss");
                ZalneNex.Utility.Regs.WriteItem(REG_SEC, KEY_ID,strName);
            }

            USER_ID = strName;
        }

        /// <summary>
        /// Both values are written unchecked; only IsReg tests whether they match.
        /// </summary>
        public void SaveReg( string strName, string strSN )
        {
            ZalneNex.Utility.Regs.WriteItem(REG_SEC, KEY_NAME, strName);
            ZalneNex.Utility.Regs.WriteItem(REG_SEC, KEY_SN, strSN);            
        }

        public string GetRegName()
        {
            string strName = "";
            
            ZalneNex.Utility.Regs.ReadItem(REG_SEC, KEY_NAME, ref strName);

            return strName;
        }

        public bool IsReg()
        {
            string strName = "", strSN = "", strSN2;

            ZalneNex.Utility.Regs.ReadItem(REG_SEC, KEY_NAME, ref strName);

            if (strName == "")
            {
                return false;
            }

            ZalneNex.Utility.Regs.ReadItem(REG_SEC, KEY_SN, ref strSN);

            if(strSN=="")
                return false;

            strSN2 = GetNameBySN(strSN);

            if (strSN2 != strName)
                return false;

            // Only a successful check replaces the static USER_NAME.
            USER_NAME = strName;

            return true;
        }

        public string GetSN(string strName)
        {
            string strSN = SLEncrypt.DESEncrypt(strName);	
                
            return strSN;
        }

        public string GetNameBySN(string strSN)
        {
            return SLEncrypt.DESDecrypt(strSN);
        }

        public bool CanUse()
        {
            return true;
        }

        /// <summary>
        /// Without a parseable start date this returns 1. Otherwise ts.Days keeps whole days toward
        /// zero: 10.25 days after the start, 19.75 days are left, so it returns 19.
        /// </summary>
        public int CanUseDays()
        {
            string strName = "";
            DateTime dtStart, dtEnd, dtNow;
            TimeSpan ts;

            ZalneNex.Utility.Regs.ReadItem(REG_SEC, KEY_DATE, ref strName);

            if (strName == "")
                return 1;

            if (!DateTime.TryParse(strName, out dtStart))
            {
                return 1;
            }

            dtEnd = dtStart.AddDays(TRY_DAYS);

            dtNow = DateTime.Now;

            ts = dtEnd.Subtract(dtNow);

            return ts.Days;

            
        }
    }
}
