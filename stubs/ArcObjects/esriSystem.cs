// Stand-in for the ArcObjects assembly ESRI.ArcGIS.System: only the members that the add-in uses.
namespace ESRI.ArcGIS.esriSystem
{
    public interface UID
    {
        object Value { get; set; }
    }

    public class UIDClass : UID
    {
        public object Value { get; set; }
    }

    public interface IName
    {
        object Open();
    }

    public interface IPropertySet
    {
    }
}
