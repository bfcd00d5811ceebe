using System.Collections.Generic;
using System.Diagnostics;

namespace NetworkDesignAutomation.Tool
{
    /// <summary>
    /// Stopwatch for timing the steps of a routine. Start(label) ends the running step and starts
    /// the next; Stop ends the last one and writes each step's time to the debug output.
    /// </summary>
    public class SW
    {
        private readonly Stopwatch watch = new Stopwatch();
        private readonly List<KeyValuePair<string, long>> laps = new List<KeyValuePair<string, long>>();
        private string label;

        public void Start(string label)
        {
            EndStep();
            this.label = label;
            watch.Restart();
        }

        public void Stop()
        {
            EndStep();
            foreach (var lap in laps)
            {
                Debug.WriteLine(lap.Key + ": " + lap.Value + " ms");
            }
            laps.Clear();
        }

        private void EndStep()
        {
            if (!watch.IsRunning) return;
            watch.Stop();
            laps.Add(new KeyValuePair<string, long>(label, watch.ElapsedMilliseconds));
        }
    }
}
