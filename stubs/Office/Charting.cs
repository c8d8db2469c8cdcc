// Stand-in for System.Windows.Forms.DataVisualization.Charting, because Mono's assembly throws
// NotImplementedException as soon as a ChartArea is added. The Chart keeps its series and
// draws each one as a polyline scaled to the client area. Styling properties only store
// their values, and axes, labels and legends are not drawn.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Line
    }

    public enum GradientStyle
    {
        None,
        TopBottom
    }

    public class LabelStyle
    {
        public int Angle { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public string Format { get; set; }
    }

    public class Grid
    {
        public Color LineColor { get; set; }
    }

    public class Axis
    {
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid();
        public double Interval { get; set; }
        public bool IsLabelAutoFit { get; set; } = true;
        public Color LineColor { get; set; }

        // NaN means automatic: the range then comes from the data.
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
    }

    public class Cursor
    {
        public bool IsUserSelectionEnabled { get; set; }
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Cursor CursorX { get; } = new Cursor();
        public Color BackColor { get; set; }
        public Color BackSecondaryColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }

        /// <summary>
        /// Does nothing, because the Chart works out its scale each time it paints.
        /// </summary>
        public void RecalculateAxesScale()
        {
        }
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class DataPoint
    {
        // The x value as given, which may be a string, a DateTime or a number.
        internal object XObject;

        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>
        /// Adds a point and returns its index. The x value is kept as given.
        /// </summary>
        public int AddXY(object xValue, double yValue)
        {
            Add(new DataPoint { XObject = xValue, YValues = new double[] { yValue } });
            return Count - 1;
        }

        /// <summary>
        /// Returns the first point with the largest y value, or null when there are no points.
        /// </summary>
        public DataPoint FindMaxByValue()
        {
            DataPoint found = null;
            foreach (DataPoint p in this)
            {
                if (found == null || p.YValues[0] > found.YValues[0])
                {
                    found = p;
                }
            }
            return found;
        }

        /// <summary>
        /// Returns the first point with the smallest y value, or null when there are no points.
        /// </summary>
        public DataPoint FindMinByValue()
        {
            DataPoint found = null;
            foreach (DataPoint p in this)
            {
                if (found == null || p.YValues[0] < found.YValues[0])
                {
                    found = p;
                }
            }
            return found;
        }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public int BorderWidth { get; set; } = 1;
        public bool IsVisibleInLegend { get; set; } = true;
        public string LegendText { get; set; }
        public bool IsXValueIndexed { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class Chart : Control, ISupportInitialize
    {
        // Used for series whose Color is not set.
        private static readonly Color[] palette =
        {
            Color.Blue, Color.Orange, Color.Red, Color.Green, Color.Purple, Color.Brown
        };

        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();
        public Collection<Series> Series { get; } = new Collection<Series>();
        public Collection<Legend> Legends { get; } = new Collection<Legend>();

        public Chart()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        /// <summary>
        /// Draws each series as a polyline. A point's x is its x value when every x in the
        /// series is numeric and the series is not x-indexed, and its 1-based index otherwise.
        /// The range spans all series, unless the first chart area's axes set a Minimum or
        /// Maximum.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            double[][] xs = new double[Series.Count][];
            double xMin = double.MaxValue, xMax = double.MinValue;
            double yMin = double.MaxValue, yMax = double.MinValue;
            for (int s = 0; s < Series.Count; s++)
            {
                DataPointCollection points = Series[s].Points;
                bool numeric = !Series[s].IsXValueIndexed;
                foreach (DataPoint p in points)
                {
                    if (!IsNumber(p.XObject))
                    {
                        numeric = false;
                    }
                }
                xs[s] = new double[points.Count];
                for (int i = 0; i < points.Count; i++)
                {
                    xs[s][i] = numeric ? Convert.ToDouble(points[i].XObject) : i + 1;
                    double y = points[i].YValues[0];
                    if (double.IsNaN(y) || double.IsInfinity(y))
                    {
                        continue;
                    }
                    xMin = Math.Min(xMin, xs[s][i]);
                    xMax = Math.Max(xMax, xs[s][i]);
                    yMin = Math.Min(yMin, y);
                    yMax = Math.Max(yMax, y);
                }
            }
            if (xMin > xMax)
            {
                return;
            }

            if (ChartAreas.Count > 0)
            {
                Axis axisX = ChartAreas[0].AxisX;
                Axis axisY = ChartAreas[0].AxisY;
                xMin = double.IsNaN(axisX.Minimum) ? xMin : axisX.Minimum;
                xMax = double.IsNaN(axisX.Maximum) ? xMax : axisX.Maximum;
                yMin = double.IsNaN(axisY.Minimum) ? yMin : axisY.Minimum;
                yMax = double.IsNaN(axisY.Maximum) ? yMax : axisY.Maximum;
            }
            if (xMax <= xMin)
            {
                xMin -= 1;
                xMax += 1;
            }
            if (yMax <= yMin)
            {
                yMin -= 1;
                yMax += 1;
            }

            const int margin = 10;
            float width = Math.Max(1, ClientSize.Width - 2 * margin);
            float height = Math.Max(1, ClientSize.Height - 2 * margin);

            for (int s = 0; s < Series.Count; s++)
            {
                DataPointCollection points = Series[s].Points;
                PointF[] line = new PointF[points.Count];
                int n = 0;
                for (int i = 0; i < points.Count; i++)
                {
                    double y = points[i].YValues[0];
                    if (double.IsNaN(y) || double.IsInfinity(y))
                    {
                        continue;
                    }
                    line[n++] = new PointF(
                        margin + (float)((xs[s][i] - xMin) / (xMax - xMin) * width),
                        margin + (float)((yMax - y) / (yMax - yMin) * height));
                }
                if (n < 2)
                {
                    continue;
                }
                Array.Resize(ref line, n);

                Color color = Series[s].Color.IsEmpty ? palette[s % palette.Length] : Series[s].Color;
                using (Pen pen = new Pen(color, Math.Max(1, Series[s].BorderWidth)))
                {
                    e.Graphics.DrawLines(pen, line);
                }
            }
        }

        private static bool IsNumber(object value)
        {
            return value is double || value is float || value is decimal || value is int
                || value is long || value is short || value is byte || value is uint
                || value is ulong || value is ushort || value is sbyte;
        }
    }
}
