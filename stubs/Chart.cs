// Stand-in for the ASP.NET chart control (System.Web.DataVisualization), which Mono doesn't have: only the members
// that FMSManagement uses. It draws no image; it renders each series' points as an HTML table of label and value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    public enum ImageStorageMode { UseHttpHandler }
    public enum SeriesChartType { Pie }
    public enum LabelAutoFitStyles { WordWrap }

    public class Chart : WebControl
    {
        readonly NamedCollection<Series> series = new NamedCollection<Series>();
        readonly NamedCollection<ChartArea> chartAreas = new NamedCollection<ChartArea>();

        public Chart() : base(HtmlTextWriterTag.Div) { }

        /// <summary>
        /// This stub only stores the value and renders no image; the real chart uses it to decide
        /// how the chart image is served.
        /// </summary>
        public ImageStorageMode ImageStorageMode { get; set; }

        // Kept, not drawn: under Mono, Request.Browser.ScreenPixelsWidth is 96, so the page's widths come out negative.
        public override Unit Width { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public NamedCollection<Series> Series { get { return series; } }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public NamedCollection<ChartArea> ChartAreas { get { return chartAreas; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (Series s in series)
            {
                writer.Write("<table class=\"chart\">");
                foreach (DataPoint point in s.Points)
                {
                    writer.Write("<tr><td>{0}</td><td>{1}</td></tr>", HttpUtility.HtmlEncode(point.Label ?? point.AxisLabel),
                        point.YValues[0].ToString(CultureInfo.InvariantCulture));
                }
                writer.Write("</table>");
            }
        }
    }

    public class ChartNamedElement
    {
        public string Name { get; set; }
    }

    public class NamedCollection<T> : Collection<T> where T : ChartNamedElement
    {
        public T this[string name] { get { return this.First(item => item.Name == name); } }
    }

    public class Series : ChartNamedElement
    {
        readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();
        readonly DataPointCollection points = new DataPointCollection();

        public SeriesChartType ChartType { get; set; }
        public DataPointCollection Points { get { return points; } }

        public string this[string name]
        {
            get { return customProperties[name]; }
            set { customProperties[name] = value; }
        }
    }

    public class DataPoint
    {
        public string AxisLabel { get; set; }
        public double[] YValues { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// The colour is kept but never rendered, while the real chart paints the point with it.
        /// </summary>
        public Color Color { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Clear();
            List<object[]> ys = yValues.Select(y => y.Cast<object>().ToArray()).ToList();
            int i = 0;
            foreach (object x in xValue)
            {
                AddXY(x, ys.Select(y => y[i]).ToArray());
                i++;
            }
        }

        public int AddXY(object xValue, params object[] yValue)
        {
            Add(new DataPoint { AxisLabel = Convert.ToString(xValue), YValues = yValue.Select(y => Convert.ToDouble(y)).ToArray() });
            return Count - 1;
        }
    }

    public class ChartArea : ChartNamedElement
    {
        readonly Area3DStyle area3DStyle = new Area3DStyle();
        readonly Axis axisX = new Axis();
        readonly Axis axisY = new Axis();

        public Area3DStyle Area3DStyle { get { return area3DStyle; } }
        public Axis AxisX { get { return axisX; } }
        public Axis AxisY { get { return axisY; } }
    }

    /// <summary>
    /// Like the axis, label and grid settings below, these are only stored, and RenderContents
    /// never reads them, whereas the real chart draws the 3D tilt, fonts, grid lines and intervals
    /// from them.
    /// </summary>
    public class Area3DStyle
    {
        public bool Enable3D { get; set; }
        public int Inclination { get; set; }
    }

    public class Axis
    {
        readonly LabelStyle labelStyle = new LabelStyle();
        readonly Grid majorGrid = new Grid();

        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
        public bool IsLabelAutoFit { get; set; }
        public LabelStyle LabelStyle { get { return labelStyle; } }
        public Grid MajorGrid { get { return majorGrid; } }
        public Font TitleFont { get; set; }
        public double Minimum { get; set; }
        public double Interval { get; set; }
        public string Title { get; set; }
    }

    public class LabelStyle
    {
        public int Angle { get; set; }
        public Font Font { get; set; }
    }

    public class Grid
    {
        public bool Enabled { get; set; }
        public Color LineColor { get; set; }
    }
}
