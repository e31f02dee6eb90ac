// Plain stand-in for ArcMap itself, the host program, which is not rebuilt here: an application with one
// document whose focus map is a MapClass. It loads an add-in from its Config.esriaddinx, clicks its buttons by
// id, and does the user's part: adding and selecting a raster layer, drawing and selecting a graphic line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;

namespace ArcMapStandIn
{
    public class MxDocument : IDocument, IMxDocument
    {
        private readonly MapClass map = new MapClass();

        public IMap FocusMap { get { return map; } }
        public IActiveView ActivatedView { get { return map; } }
        // The layer selected in the table of contents.
        public ILayer SelectedLayer { get; set; }
    }

    public class ArcMapApplication : IApplication, IMxApplication
    {
        private readonly MxDocument document = new MxDocument();
        private readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();

        public IDocument Document { get { return document; } }

        // The library named by the configuration, its startup object given this application as hook, and
        // each button created from its class.
        public void LoadAddIn(string configFile)
        {
            XElement addIn = XDocument.Load(configFile).Descendants().First(e => e.Name.LocalName == "AddIn");
            Assembly library = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(configFile), (string)addIn.Attribute("library")));
            Type startup = library.GetTypes().First(type => type.IsSubclassOf(typeof(AddInEntryPoint)));
            ((AddInEntryPoint)Activator.CreateInstance(startup)).Initialize(this);
            foreach (XElement button in addIn.Descendants().Where(e => e.Name.LocalName == "Button"))
                buttons[(string)button.Attribute("id")] = (Button)library.CreateInstance(
                    addIn.Attribute("namespace").Value + "." + button.Attribute("class").Value);
        }

        public void Click(string id)
        {
            buttons[id].OnClick();
        }

        public void AddRasterLayer(string path)
        {
            IRasterLayer layer = new RasterLayerClass();
            layer.CreateFromFilePath(Path.GetFullPath(path));
            document.SelectedLayer = layer;
        }

        // Draws the line through the vertices "x y, x y, ..." as a graphic, which becomes the one selected.
        public void DrawLine(string vertices)
        {
            PolylineClass line = new PolylineClass();
            foreach (string vertex in vertices.Split(','))
            {
                double[] xy = vertex.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                    .Select(word => double.Parse(word, CultureInfo.InvariantCulture)).ToArray();
                line.AddPoint(new PointClass { X = xy[0], Y = xy[1] });
            }
            IElement element = new LineElementClass { Geometry = line };
            ((IGraphicsContainer)document.FocusMap).AddElement(element, 0);
            IGraphicsContainerSelect selection = (IGraphicsContainerSelect)document.FocusMap;
            selection.UnselectAllElements();
            selection.SelectElement(element);
        }
    }
}
