using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace BallGame
{
    /// <summary>
    /// Sequential layout: field order and sizes must match the native NLED settings record passed
    /// to NLedSetDevice.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    class NLED_SETTINGS_INFO
    {
	    public uint LedNum;
        public uint OffOnBlink;   // enum NLED_OFF, NLED_ON, NLED_BLINK, NLED_SUSPEND
        public Int32 TotalCycleTime; // blink total cycle time (in milliseconds), 0=use driver default
        public Int32 OnTime;	    // blink on time (in ms), 0=use driver default 
	    public Int32 OffTime;	    // blink off time (in ms), 0=use driver default 
	    public Int32 MetaCycleOn;   // blinks per meta cycle, 0=use driver default  
	    public Int32 MetaCycleOff;  // off period per meta cycle, 0=use driver default  
    }

    [StructLayout(LayoutKind.Sequential)]
    class NLED_COUNT_INFO
    {
        public Int32 cLeds;
    }

    // NLED states as NLED_SETTINGS_INFO.OffOnBlink takes them (NLED_OFF = 0, NLED_ON = 1).
    enum Status { OFF = 0, ON = 1 }

    static class Vibration
    {
        /// <summary>
        /// Info ids passed as nID to NLedGetDeviceInfo and NLedSetDevice.
        /// </summary>
        private const int NLED_COUNT_INFO_ID = 0;
        private const int NLED_SETTINGS_INFO_ID = 2;

        #region API

        [DllImport("coredll.dll")]
        private static extern bool NLedGetDeviceInfo(uint nID, NLED_COUNT_INFO pOutput);

        [DllImport("coredll.dll")]
        private static extern bool NLedSetDevice(uint nID, NLED_SETTINGS_INFO pOutput);

        #endregion
 
        /// <summary>
        /// Read once at type initialization. It is 0 if the query fails, and then SetLedStatus sets
        /// nothing.
        /// </summary>
        private static int _ledCount = GetLedCount();

        private static void SetLedStatus(Status status)
        {
            NLED_SETTINGS_INFO nled = new NLED_SETTINGS_INFO();

            nled.OffOnBlink = (uint)status;          

            for (int i = 0; i < _ledCount; i++)
            {
                nled.LedNum = (uint)i;
                NLedSetDevice(NLED_SETTINGS_INFO_ID, nled);
            }
        }

        private static int GetLedCount()
        {
            int ledCount = 0;

            NLED_COUNT_INFO nled = new NLED_COUNT_INFO(); //count structure

            if (NLedGetDeviceInfo(NLED_COUNT_INFO_ID, nled))
                ledCount = nled.cLeds;

            return ledCount;
        }

        private static Thread t = new Thread(vibThread);

        public static void vibThread()
        {
            SetLedStatus(Status.ON);
            // The pulse length is 120 ms.
            System.Threading.Thread.Sleep(120);
            SetLedStatus(Status.OFF);
        }

        public static void vibrate()
        {
            if (!Globals.doVibration)
                return;
 
            // A new press cuts off a running pulse and starts a fresh one.
            t.Abort();
            t = new Thread(vibThread);
            t.Start();
        }
    }
}
