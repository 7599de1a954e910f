using System;

namespace Performance
{
    /// <summary>
    /// Interval timer in microseconds. Start() opens a new interval, Stop() closes it:
    /// elapsed = Stop - Start, split = now - Start (the interval still running).
    /// </summary>
    public class Stopwatch
    {
        private long _lStart = 0;
        private long _lStop = 0;
        private bool _bRunning = false;
        private double _dblFrequency = System.Diagnostics.Stopwatch.Frequency;

        public void Calibrate()
        {
            _dblFrequency = System.Diagnostics.Stopwatch.Frequency;
        }

        public void Start()
        {
            _lStart = System.Diagnostics.Stopwatch.GetTimestamp();
            _bRunning = true;
        }

        public void Stop()
        {
            if (_bRunning)
                _lStop = System.Diagnostics.Stopwatch.GetTimestamp();
            _bRunning = false;
        }

        public void Reset()
        {
            _lStart = _lStop = 0;
            _bRunning = false;
        }

        public double GetElapsedTimeInMicroseconds()
        {
            return (_lStop - _lStart) * 1000000.0 / _dblFrequency;
        }

        public double GetSplitTimeInMicroseconds()
        {
            return (System.Diagnostics.Stopwatch.GetTimestamp() - _lStart) * 1000000.0 / _dblFrequency;
        }
    }
}
