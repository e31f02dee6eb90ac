using System;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;        //point polylines etc
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;               //for IGraphicsContainer and IElement
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;         //wk space and dsets
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesRaster;

namespace ProfileAnalyst1
{
    //This helper class consits of commonly used methods in the codes
    class SharedSnippet
    {
        public SharedSnippet() { }

        public static void AddGraphicToMap(IMap map, IGeometry geometry,
            IRgbColor rgbColor, IRgbColor outlineRgbColor)
            //set colors
        {
            IGraphicsContainer graphicsContainer = (IGraphicsContainer)map;
            IElement element = null;
            //run through the cases 
            if (geometry.GeometryType == esriGeometryType.esriGeometryPolyline)
            {
                //create symbol
                ISimpleLineSymbol symbol = new SimpleLineSymbolClass();
                symbol.Color = rgbColor;
                symbol.Style = esriSimpleLineStyle.esriSLSSolid;
                symbol.Width = 2.0;
                //create element
                ILineElement lineElement = new LineElementClass();
                lineElement.Symbol = symbol;
                element = lineElement as IElement;
            }
            else if (geometry.GeometryType == esriGeometryType.esriGeometryPoint)
            {
                //create symbol
                ISimpleMarkerSymbol symbol = new SimpleMarkerSymbolClass();
                symbol.Color = rgbColor;
                // The outline colour is used only for points; line elements ignore
                // outlineRgbColor.
                symbol.Outline = true;
                symbol.OutlineColor = outlineRgbColor;
                symbol.Size = 2.0;
                symbol.Style = esriSimpleMarkerStyle.esriSMSCircle;
                //create element
                IMarkerElement markerElement = new MarkerElementClass();
                markerElement.Symbol = symbol;
                element = markerElement as IElement;
            }
            else
            {
                MessageBox.Show("ERROR: Unrecoignised geometry Type.");
                return;
            }

            if (element != null)
            {
                element.Geometry = geometry;
                // Index 0 is the z-order argument of AddElement; the map is not refreshed here, so
                // the caller must redraw to see the element.
                graphicsContainer.AddElement(element, 0);
                
            }
        }

        //It helps SelectMorePolylineClass detect those userless polylines ----
        //---- generated during the editing of polylines
        // Number of segments inside one polyline
        public static int TotalSegments(IPolyline inputPolyline)
        {
            ISegmentCollection SC = inputPolyline as ISegmentCollection;
            IEnumSegment p_enumSegment = SC.EnumSegments;
            ISegment p_Segment;
            int i = 0;
            int j = 0;
            int k = 0;

            // The first Next is a priming read; k counts each segment returned, so an empty
            // polyline gives 0 and a three-segment line gives 3.
            p_enumSegment.Next(out p_Segment, ref i, ref j);
            while (p_Segment != null)
            {
                p_enumSegment.Next(out p_Segment, ref i, ref j);
                k++;
            }
            return k;
        }



        //here use one of the ESRI snippets named GetPixelValue
        // to return a raster value from the main dataset along a polyline
        public static double PixelValueOfPoint(IPoint point, string fileName, string fileLocation)
        {
            //pull raster from path
            double rasterValue = 0;

            IRasterDataset rasterDataset;
            IWorkspaceFactory newRasterWorkspaceFactory = new RasterWorkspaceFactoryClass();

            try
            {
                // The workspace and raster are reopened on every call, so each sample along a
                // profile pays the full open cost.
                IRasterWorkspace rasterWorkspace = (IRasterWorkspace)newRasterWorkspaceFactory.OpenFromFile(fileLocation, 0);
                rasterDataset = rasterWorkspace.OpenRasterDataset(fileName);


                //Create the default raster from the raster dataset
                IRaster raster = rasterDataset.CreateDefaultRaster();
                //Get the Raster2 interface to access the required properties and methods.
                IRaster2 raster2 = (IRaster2)raster;
                //Convert the map point to a raster column index and a raster row index.
                int columnIndex = raster2.ToPixelColumn(point.X);
                int rowIndex = raster2.ToPixelRow(point.Y);
                //Use the GetPixelValue method to extract the pixel value at the row and column indices location.
                object pixelValue = raster2.GetPixelValue(0, columnIndex, rowIndex);

                rasterValue = Convert.ToDouble(pixelValue);
            
        }
    catch (Exception ex)
    {
        MessageBox.Show(ex.ToString());
        // -1 doubles as the error signal, so callers cannot tell a failure from a genuine cell
        // value of -1.
        rasterValue = -1;
    }
            return rasterValue;
}
        
    }
}
