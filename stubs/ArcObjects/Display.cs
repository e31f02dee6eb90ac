// Stand-in for the ArcObjects assembly ESRI.ArcGIS.Display: colours and symbols, which only hold their
// properties here; drawing them is ArcMap's.
namespace ESRI.ArcGIS.Display
{
    public enum esriSimpleLineStyle
    {
        esriSLSSolid = 0
    }

    public enum esriSimpleMarkerStyle
    {
        esriSMSCircle = 0
    }

    public interface IColor
    {
    }

    public interface IRgbColor : IColor
    {
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
    }

    public class RgbColorClass : IRgbColor
    {
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
    }

    public interface ILineSymbol
    {
    }

    public interface ISimpleLineSymbol : ILineSymbol
    {
        IColor Color { get; set; }
        esriSimpleLineStyle Style { get; set; }
        double Width { get; set; }
    }

    public class SimpleLineSymbolClass : ISimpleLineSymbol
    {
        public IColor Color { get; set; }
        public esriSimpleLineStyle Style { get; set; }
        public double Width { get; set; }
    }

    public interface IMarkerSymbol
    {
    }

    public interface ISimpleMarkerSymbol : IMarkerSymbol
    {
        IColor Color { get; set; }
        bool Outline { get; set; }
        IColor OutlineColor { get; set; }
        double Size { get; set; }
        esriSimpleMarkerStyle Style { get; set; }
    }

    public class SimpleMarkerSymbolClass : ISimpleMarkerSymbol
    {
        public IColor Color { get; set; }
        public bool Outline { get; set; }
        public IColor OutlineColor { get; set; }
        public double Size { get; set; }
        public esriSimpleMarkerStyle Style { get; set; }
    }
}
