/*
 * Starts the Windows Forms application only after a hardware key check passes. The check finds a
 * key by a vendor string, opens the first handle, and reads two 8-character yyyyMMdd strings from
 * page 0. It rejects the run if the second string is earlier than the first or if today is earlier
 * than the first, and otherwise writes today over the first. Any failure shows a message box and
 * returns false, so Main exits without opening Form1.
 */
using System;
using System.Windows.Forms;

namespace JPG合并成PDF
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (findX1())
                Application.Run(new Form1());

        }

        private static bool findX1()
        {
            // Only uHandle[0] is used afterwards, so when several keys are found, only the first
            // is checked.
            int[] uHandle = new int[8];
            int[] uFinded = new int[8];

            int iStatus = 0;
            SmartApp oX1 = new SmartApp();
            string Vendor = "MyApplication";
            iStatus = oX1.SmartX1Find(Vendor, uHandle, uFinded);
            if (iStatus != 0)
            {
                MessageBox.Show(String.Format("软件没有使用加密狗！"), "加密狗", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            int iPass1 = Convert.ToInt32("00000000", 16);
            int iPass2 = Convert.ToInt32("00000000", 16);
            int iPass3 = Convert.ToInt32("00000000", 16);
            int iPass4 = Convert.ToInt32("00000000", 16);
            iStatus = oX1.SmartX1Open(uHandle[0], iPass1, iPass2, iPass3, iPass4);
            if (iStatus != 0)
            {
                MessageBox.Show(String.Format("加密狗密码错误！"), "加密狗", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            int uPage = 0;
            int iSubPage = 8;
            int iInBuff = 0;
            // be rounds the buffer up to the next multiple of 8 above iSubPage. With iSubPage 8, 8
            // % 8 is 0, so be is 8 and the buffer holds 16 bytes. With 5, be would be 3 and the
            // buffer would hold 8 bytes.
            int be = 8 - iSubPage % 8;
            Byte[] uOutBuff = new Byte[iSubPage + be];
            iStatus = oX1.SmartX1ReadPage(uHandle[0], iInBuff, uPage, ref iSubPage, uOutBuff);
            if (iStatus != 0)
            {
                MessageBox.Show(String.Format("加密狗读取错误！"), "加密狗", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            string s1 = System.Text.Encoding.GetEncoding("gb2312").GetString(uOutBuff);
            s1 = s1.Substring(0, 8);

            iInBuff = 1;
            iStatus = oX1.SmartX1ReadPage(uHandle[0], iInBuff, uPage, ref iSubPage, uOutBuff);
            if (iStatus != 0)
            {
                MessageBox.Show(String.Format("加密狗读取错误！"), "加密狗", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            string s2 = System.Text.Encoding.GetEncoding("gb2312").GetString(uOutBuff);
            s2 = s2.Substring(0, 8);
            // Same-length digit strings in yyyyMMdd form compare in date order. A limit at offset
            // 1 that is earlier than the recorded date at offset 0 ends the run.
            if (s2.CompareTo(s1) == -1)
            {
                MessageBox.Show(String.Format("软件已过期，请与开发公司联系！"), "加密狗", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            string s3 = DateTime.Now.ToString("yyyyMMdd");
            // If today is earlier than the recorded date, the clock was set back. Otherwise today
            // overwrites offset 0, so the recorded date only moves forward between runs.
            if (s3.CompareTo(s1) == -1)
            {
                MessageBox.Show(String.Format("不能修改系统时间！"), "加密狗", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            else
            {
                iInBuff = 0;
                uOutBuff = System.Text.Encoding.Default.GetBytes(s3);
                iStatus = oX1.SmartX1WritePage(uHandle[0], iInBuff, uPage, iSubPage, uOutBuff);
                if (iStatus != 0)
                {
                    MessageBox.Show(String.Format("加密狗操作有错误！"), "加密狗", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            return true;

        }
    }
}
