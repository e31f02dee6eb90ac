// Stand-in for the ArcObjects assembly ESRI.ArcGIS.Desktop.AddIns: the bases of an add-in's buttons and of its
// startup object, which the host (ArcMapStandIn) calls.
namespace ESRI.ArcGIS.Desktop.AddIns
{
    public abstract class Button
    {
        protected internal virtual void OnClick()
        {
        }

        protected internal virtual void OnUpdate()
        {
        }
    }

    public abstract class AddInEntryPoint
    {
        // The host hands the startup object its application as hook when it loads the add-in.
        protected internal virtual void Initialize(object hook)
        {
        }
    }
}
