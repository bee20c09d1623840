using System.Runtime.InteropServices;

namespace Galbemex.Core.v2.Utilities
{
    /// <summary>
    /// Exposes the Kernel32 high performance timer.
    /// </summary>
    public class HiPerfTimer
    {
        /// <summary>
        /// This sets the snap point for high performance timer call
        /// result to variable passed via param1
        /// </summary>
        /// <param name="lpPerformanceCount">
        /// long</param>
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(
            out long lpPerformanceCount);
        /// <summary>
        /// This reads the frequency of the high performance counter
        /// </summary>
        /// <param name="lpFrequency">
        /// long frequency in counts per second
        /// </param>
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(
            out long lpFrequency);

        /// <summary>
        ///     Initializes a new instance of the <see cref="HiPerfTimer"/> class.
        /// </summary>
        /// <exception cref="System.ComponentModel.Win32Exception">
        ///     Win32 native error.
        /// </exception>
        public HiPerfTimer()
        {
            m_startTime = 0;
            m_stopTime = 0;

            // The frequency is read once, since it stays fixed while the system is running. Kernel32
            // exists on Windows only; elsewhere the Stopwatch counter is used.
            if (!IsWindows)
            {
                m_frequency = System.Diagnostics.Stopwatch.Frequency;
            }
            else if (QueryPerformanceFrequency(out m_frequency) == false)
            {
                // high-performance counter not supported

                throw new System.ComponentModel.Win32Exception();
            }
        }

        /// <summary>
        /// Starts the Timer
        /// </summary>
        public void Start()
        {
            // wait for a new timeslice

            System.Threading.Thread.Sleep(0);

            // Sleep(0) gives up the rest of the current time slice so that a thread switch is less
            // likely to land inside the measured interval.
            Counter(out m_startTime);
        }
        /// <summary>
        /// Stops the Timer
        /// </summary>
        public void Stop()
        {
            // Duration is meaningful only after both Start and Stop; calling Stop again moves the
            // end point.
            Counter(out m_stopTime);
        }

        static bool IsWindows
        {
            get { return System.Environment.OSVersion.Platform == System.PlatformID.Win32NT; }
        }

        static void Counter(out long count)
        {
            if (IsWindows)
                QueryPerformanceCounter(out count);
            else
                count = System.Diagnostics.Stopwatch.GetTimestamp();
        }
        /// <summary>
        /// Returns the duration of the timer (in milliseconds)
        /// </summary>
        /// <returns> 
        /// double - Returns the duration of the timer
        /// </returns>
        public double Duration
        {
            get
            {
                // Counts converted to milliseconds: 30,000 counts at 10,000,000 per second gives 3
                // ms.
                return (double)(m_stopTime - m_startTime) * 1000
                    / (double)m_frequency;
            }
        }

        #region Variables

        long m_startTime, m_stopTime;
        long m_frequency;

        #endregion Variables
    }
}
