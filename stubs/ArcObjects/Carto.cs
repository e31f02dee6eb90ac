// Stand-in for the ArcObjects assembly ESRI.ArcGIS.Carto: the map with its graphic elements and their
// selection, raster layers, and the graph whose Update reads its series from their tables.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public enum esriGraphColorType
    {
        esriGraphColorCustom = 1
    }

    public interface IMap
    {
    }

    public interface IActiveView
    {
        IMap FocusMap { get; }
        void Refresh();
    }

    public interface IElement
    {
        IGeometry Geometry { get; set; }
    }

    public interface ILineElement
    {
        ILineSymbol Symbol { get; set; }
    }

    public class LineElementClass : ILineElement, IElement
    {
        public IGeometry Geometry { get; set; }
        public ILineSymbol Symbol { get; set; }
    }

    public interface IMarkerElement
    {
        IMarkerSymbol Symbol { get; set; }
    }

    public class MarkerElementClass : IMarkerElement, IElement
    {
        public IGeometry Geometry { get; set; }
        public IMarkerSymbol Symbol { get; set; }
    }

    public interface IGraphicsContainer
    {
        void AddElement(IElement element, int zorder);
    }

    public interface IGraphicsContainerSelect
    {
        IElement DominantElement { get; }
        void SelectElement(IElement element);
        void UnselectAllElements();
    }

    public class MapClass : IMap, IActiveView, IGraphicsContainer, IGraphicsContainerSelect
    {
        private readonly List<IElement> elements = new List<IElement>();
        private readonly List<IElement> selectedElements = new List<IElement>();

        public IMap FocusMap { get { return this; } }
        public IElement DominantElement { get { return selectedElements.FirstOrDefault(); } }

        // Drawing is ArcMap's renderer's: nothing to redraw here.
        public void Refresh()
        {
        }

        public void AddElement(IElement element, int zorder)
        {
            elements.Add(element);
        }

        public void SelectElement(IElement element)
        {
            selectedElements.Add(element);
        }

        public void UnselectAllElements()
        {
            selectedElements.Clear();
        }
    }

    public interface ILayer
    {
    }

    public interface IRasterLayer : ILayer
    {
        string FilePath { get; }
        void CreateFromFilePath(string sPath);
    }

    public class RasterLayerClass : IRasterLayer
    {
        public string FilePath { get; private set; }

        public void CreateFromFilePath(string sPath)
        {
            if (!File.Exists(sPath))
                throw new FileNotFoundException("No raster at " + sPath, sPath);
            FilePath = sPath;
        }
    }

    public interface IDataGraphBase
    {
    }

    public interface IDataGraphTGeneralProperties
    {
        string Title { get; set; }
    }

    public interface IDataGraphTAxisProperties
    {
        string Title { get; set; }
    }

    public interface ISeriesProperties
    {
        esriGraphColorType ColorType { get; set; }
        int CustomColor { get; set; }
        bool InLegend { get; set; }
        string Name { get; set; }
        object SourceData { get; set; }
        void SetField(int index, string fieldName);
    }

    public interface IDataGraphT : IDataGraphBase
    {
        IDataGraphTGeneralProperties GeneralProperties { get; }
        IDataGraphTAxisProperties get_AxisProperties(int index);
        ISeriesProperties AddSeries(string seriesType);
        void Update(object trackCancel);
    }

    internal class GraphTitle : IDataGraphTGeneralProperties, IDataGraphTAxisProperties
    {
        public string Title { get; set; }
    }

    internal class SeriesProperties : ISeriesProperties
    {
        internal readonly string[] Fields = new string[2];
        internal List<object[]> Points = new List<object[]>();

        public esriGraphColorType ColorType { get; set; }
        public int CustomColor { get; set; }
        public bool InLegend { get; set; }
        public string Name { get; set; }
        public object SourceData { get; set; }

        public void SetField(int index, string fieldName)
        {
            Fields[index] = fieldName;
        }
    }

    // Axes 0 to 3: left, bottom, right, top.
    public class DataGraphTClass : IDataGraphT
    {
        internal readonly GraphTitle General = new GraphTitle();
        internal readonly GraphTitle[] Axes = { new GraphTitle(), new GraphTitle(), new GraphTitle(), new GraphTitle() };
        internal readonly List<SeriesProperties> Series = new List<SeriesProperties>();

        public IDataGraphTGeneralProperties GeneralProperties { get { return General; } }

        public IDataGraphTAxisProperties get_AxisProperties(int index)
        {
            return Axes[index];
        }

        /// <summary>
        /// The series type string is ignored in this stub: every series is read as two field values
        /// per row. In ArcMap, the string names the kind of series that is drawn.
        /// </summary>
        public ISeriesProperties AddSeries(string seriesType)
        {
            SeriesProperties series = new SeriesProperties();
            Series.Add(series);
            return series;
        }

        // Reads each series' two fields from the rows its table holds now.
        public void Update(object trackCancel)
        {
            foreach (SeriesProperties series in Series)
            {
                Table table = (Table)series.SourceData;
                series.Points = table.Values(series.Fields[0]).Zip(table.Values(series.Fields[1]),
                    (first, second) => new[] { first, second }).ToList();
            }
        }
    }
}
