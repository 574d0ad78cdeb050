// Stand-in for the SmartX1 USB dongle's SDK class (SmartApp). No dongle can be plugged in here,
// so every call answers as on a machine without one: a non-zero status, and the start refuses.
namespace JPG合并成PDF
{
    class SmartApp
    {
        const int NoDongle = 1;

        public int SmartX1Find(string Vendor, int[] uHandle, int[] uFinded)
        {
            return NoDongle;
        }

        public int SmartX1Open(int uHandle, int iPass1, int iPass2, int iPass3, int iPass4)
        {
            return NoDongle;
        }

        public int SmartX1ReadPage(int uHandle, int iInBuff, int uPage, ref int iSubPage, byte[] uOutBuff)
        {
            return NoDongle;
        }

        public int SmartX1WritePage(int uHandle, int iInBuff, int uPage, int iSubPage, byte[] uOutBuff)
        {
            return NoDongle;
        }
    }
}
