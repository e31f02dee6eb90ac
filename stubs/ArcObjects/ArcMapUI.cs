// Stand-in for the ArcObjects assembly ESRI.ArcGIS.ArcMapUI: the ArcMap document interfaces the add-in uses.
using ESRI.ArcGIS.Carto;

namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IMxApplication
    {
    }

    public interface IMxDocument
    {
        IMap FocusMap { get; }
        IActiveView ActivatedView { get; }
        ILayer SelectedLayer { get; }
    }

    public interface IDocumentEvents_Event
    {
    }
}
