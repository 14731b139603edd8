/*
 * Estimates network transfer rates from IPv4 byte counters and scales a rate by a percentage. Each
 * sampling method reads the counters, blocks the calling thread for one second, and reads them
 * again. Neither method looks past the first interface whose status is up, and either returns 0
 * when no interface is up. GetSpeed is plain arithmetic on a rate that either sampler returns.
 */
using System;
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using System.Timers;
using System.Threading;

namespace SOLBELOR.CommonLibrary
{
	public static class BlockSizeManager
	{
		/// <summary>
		/// Reads only the first interface that is up, and returns the bytes it receives in one
		/// second divided by 8. For example, 16000 bytes in that second gives 2000.
		/// </summary>
		public static Int32 GetDownloadSpeed()
		{
			Int32 Speedcurrent = 0;
            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (n.OperationalStatus == OperationalStatus.Up)
                {
                    // Is up?
                    IPv4InterfaceStatistics stats = n.GetIPv4Statistics();
                    Thread.Sleep(1000);
                    return Speedcurrent = Convert.ToInt32((n.GetIPv4Statistics().BytesReceived - stats.BytesReceived) / 8);
                }
            }
            return Speedcurrent;
		}


        /// <summary>
        /// Multiplies in double precision and converts back to Int32 with rounding; for example, a
        /// byteSpeed of 2000 at 25 percent gives 500.
        /// </summary>
        public static Int32 GetSpeed(Int32 byteSpeed, int percent)
        {
            return Convert.ToInt32(Convert.ToDouble(byteSpeed) * ( Convert.ToDouble(percent) / 100));
        }


        /// <summary>
        /// Uses the same sampling as GetDownloadSpeed but over BytesSent, so calling both blocks
        /// for about two seconds.
        /// </summary>
        public static Int32 GetSendSpeed()
        {
            Int32 Speedcurrent = 0;
            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (n.OperationalStatus == OperationalStatus.Up)
                {
                    // Is up?
                    IPv4InterfaceStatistics stats = n.GetIPv4Statistics();
                    Thread.Sleep(1000);
                    return Speedcurrent = Convert.ToInt32((n.GetIPv4Statistics().BytesSent - stats.BytesSent) / 8);
                }
            }
            return Speedcurrent;
        }
    }
}
