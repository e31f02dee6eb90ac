using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace ProfileAnalyst1
{
    //the tool adds the lowest point of the selected polyline to the list
    //that DrawLowestPolylineClass graphs, and draws it on the map
    public class AddLowestPointsClass : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public AddLowestPointsClass()
        {
        }

        protected override void OnClick()
        {
            IMxDocument MXD = ArcMap.Document;
            IPolyline inputPolyline = new GetProfileGraphClass().GetSelectedPolyline(MXD);
            if (inputPolyline == null)
                return;
            //null when a raster lookup along the line failed
            IPoint lowestPoint = new DrawLowestPolylineClass().SearchLowestPointInPolyline(inputPolyline);
            if (lowestPoint == null)
                return;
            ArcMap.list_lowestPoint.Add(lowestPoint);

            IRgbColor rgbColor = new RgbColorClass();
            rgbColor.Red = 255;
            IRgbColor outlineRgbColor = new RgbColorClass();
            SharedSnippet.AddGraphicToMap(MXD.FocusMap, lowestPoint, rgbColor, outlineRgbColor);
            MXD.ActivatedView.Refresh();
        }

        protected override void OnUpdate()
        {
        }
    }
}
