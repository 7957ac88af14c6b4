// Stand-in for the options types of Blazor-ApexCharts, which no registry here serves: only the
// members that the pages set. The stand-in chart keeps them and draws nothing from them.
namespace ApexCharts
{
    public enum SeriesType
    {
        Area,
        Bar,
        Line
    }

    public class ApexChartOptions<TItem>
    {
        public bool? Debug { get; set; }
        public Chart Chart { get; set; }
        public Stroke Stroke { get; set; }
        public PlotOptions PlotOptions { get; set; }
        public List<YAxis> Yaxis { get; set; }
    }

    public class Chart
    {
        public bool? Stacked { get; set; }
        public bool? RedrawOnParentResize { get; set; }
        public bool? RedrawOnWindowResize { get; set; }
    }

    public class Stroke
    {
        public double? Width { get; set; }
    }

    public class PlotOptions
    {
        public PlotOptionsBar Bar { get; set; }
    }

    public class PlotOptionsBar
    {
        public double? BorderRadius { get; set; }
    }

    public class YAxis
    {
        public bool? Opposite { get; set; }
        public decimal? Max { get; set; }
        public bool? Show { get; set; }
    }
}
