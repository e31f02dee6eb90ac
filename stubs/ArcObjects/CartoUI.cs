// Stand-in for the ArcObjects assembly ESRI.ArcGIS.CartoUI: the graph window. ArcMap draws the graph; this
// plain stand-in writes it to standard output: its title, the axis titles, each series' name, and one line a
// data point with the two field values that Update read, in row order.
using System;
using System.Globalization;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;

namespace ESRI.ArcGIS.CartoUI
{
    public interface IDataGraphWindow2
    {
        IDataGraphBase DataGraphBase { get; set; }
        IApplication Application { get; set; }
        void Show(bool show);
    }

    public class DataGraphWindowClass : IDataGraphWindow2
    {
        public IDataGraphBase DataGraphBase { get; set; }
        public IApplication Application { get; set; }

        public void Show(bool show)
        {
            if (!show)
                return;
            DataGraphTClass graph = (DataGraphTClass)DataGraphBase;
            Console.WriteLine("graph: " + graph.General.Title);
            Console.WriteLine("axis 0: " + graph.Axes[0].Title);
            Console.WriteLine("axis 1: " + graph.Axes[1].Title);
            foreach (SeriesProperties series in graph.Series)
            {
                Console.WriteLine("series: " + series.Name);
                foreach (object[] point in series.Points)
                    Console.WriteLine(Convert.ToString(point[0], CultureInfo.InvariantCulture) + "\t"
                        + Convert.ToString(point[1], CultureInfo.InvariantCulture));
            }
        }
    }
}
