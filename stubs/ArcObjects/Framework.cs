// Stand-in for the ArcObjects assembly ESRI.ArcGIS.Framework: the application interfaces the add-in uses.
namespace ESRI.ArcGIS.Framework
{
    public interface IApplication
    {
        IDocument Document { get; }
    }

    public interface IDocument
    {
    }

    public interface IDockableWindowManager
    {
    }
}
