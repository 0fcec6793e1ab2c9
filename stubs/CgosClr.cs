/* Stand-in for the CGOS binding (CgosClr): one board held in memory, no hardware. */

using System;

namespace CgosClr
{
    public class CGOSFANINFO
    {
        public UInt32 dwOutMax;
    }

    public static class Cgos
    {
        private const UInt32 BoardHandle = 1;

        private static UInt32 _backlight = 100;
        // All ones: no output limit set.
        private static UInt32 _fanOutMax = UInt32.MaxValue;
        private static UInt32 _ioData = 0;
        // A 1 bit is an input.
        private static UInt32 _ioDirection = UInt32.MaxValue;

        // Copies from into to on unit 0 of the opened board; any other handle or unit changes
        // nothing.
        private static bool Copy(UInt32 hCgos, UInt32 dwUnit, UInt32 from, ref UInt32 to)
        {
            if (hCgos != BoardHandle || dwUnit != 0)
            {
                return false;
            }
            to = from;
            return true;
        }

        /// <summary>
        /// Always returns true here, while the real library reports failure when it cannot reach
        /// its driver.
        /// </summary>
        public static bool CgosLibInitialize()
        {
            return true;
        }

        /// <summary>
        /// Ignores all three selectors and always succeeds with handle 1, whether or not a board
        /// exists, while the real call can fail.
        /// </summary>
        public static bool CgosBoardOpen(UInt32 dwClass, UInt32 dwNum, UInt32 dwFlags,
            ref UInt32 phCgos)
        {
            phCgos = BoardHandle;
            return true;
        }

        public static bool CgosVgaGetBacklight(UInt32 hCgos, UInt32 dwUnit, ref UInt32 pSetting)
        {
            return Copy(hCgos, dwUnit, _backlight, ref pSetting);
        }

        public static bool CgosVgaSetBacklight(UInt32 hCgos, UInt32 dwUnit, UInt32 dwSetting)
        {
            return Copy(hCgos, dwUnit, dwSetting, ref _backlight);
        }

        public static bool CgosFanGetInfo(UInt32 hCgos, UInt32 dwUnit, CGOSFANINFO pInfo)
        {
            return Copy(hCgos, dwUnit, _fanOutMax, ref pInfo.dwOutMax);
        }

        public static bool CgosFanSetLimits(UInt32 hCgos, UInt32 dwUnit, CGOSFANINFO pInfo)
        {
            return Copy(hCgos, dwUnit, pInfo.dwOutMax, ref _fanOutMax);
        }

        public static bool CgosIORead(UInt32 hCgos, UInt32 dwUnit, ref UInt32 pdwData)
        {
            return Copy(hCgos, dwUnit, _ioData, ref pdwData);
        }

        public static bool CgosIOWrite(UInt32 hCgos, UInt32 dwUnit, UInt32 dwData)
        {
            return Copy(hCgos, dwUnit, dwData, ref _ioData);
        }

        public static bool CgosIOGetDirection(UInt32 hCgos, UInt32 dwUnit, ref UInt32 pdwData)
        {
            return Copy(hCgos, dwUnit, _ioDirection, ref pdwData);
        }

        public static bool CgosIOSetDirection(UInt32 hCgos, UInt32 dwUnit, UInt32 dwData)
        {
            return Copy(hCgos, dwUnit, dwData, ref _ioDirection);
        }
    }
}
