using ESRI.ArcGIS.Desktop.AddIns;

namespace ProfileAnalyst1.Internal
{
    //the add-in's startup object: ArcMap hands it the application as hook when it loads the add-in
    internal sealed class AddInStartupObject : AddInEntryPoint
    {
        private static object s_hook;

        protected override void Initialize(object hook)
        {
            s_hook = hook;
            ArcMap.InitializeListLowestPoint();
        }

        //the hook that is a T, else null
        internal static T GetHook<T>() where T : class
        {
            return s_hook as T;
        }
    }
}
