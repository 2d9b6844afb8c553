// The sample document the syntax editor preview shows.
using System;
using System.Collections.Generic;

namespace Samples
{
    /// <summary>
    /// Keeps a running total of the values added to it.
    /// </summary>
    public class Accumulator
    {
        private readonly List<double> values = new List<double>();

        public double Total { get; private set; }

        public void Add(double value)
        {
            if (double.IsNaN(value))
            {
                throw new ArgumentException("Not a number.", nameof(value));
            }

            this.values.Add(value);
            this.Total += value;
        }

        public override string ToString()
        {
            return string.Format("{0} values, total {1}", this.values.Count, this.Total);
        }
    }
}
