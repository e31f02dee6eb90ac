using System;
using System.IO;
using ArcMapStandIn;

namespace ProfileAnalyst1.Example
{
    // What the user does in ArcMap, on the stand-in: the add-in is loaded, the raster added as a layer and
    // chosen with Setting, then each line is drawn, selected, graphed with GetProfileGraph and its lowest point
    // added with AddLowestPoints; last, DrawLowestPolyline graphs the profile through those points.
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ProfileAnalyst1.Example.exe RASTER.asc \"x y, x y, ...\" [\"x y, ...\" ...]");
                return 2;
            }
            ArcMapApplication arcMap = new ArcMapApplication();
            arcMap.LoadAddIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.esriaddinx"));
            arcMap.AddRasterLayer(args[0]);
            arcMap.Click("NA_ProfileAnalyst1_SettingClass");
            for (int i = 1; i < args.Length; i++)
            {
                Console.WriteLine("line " + args[i]);
                arcMap.DrawLine(args[i]);
                arcMap.Click("NA_ProfileAnalyst1_GetProfileGraphClass");
                arcMap.Click("NA_ProfileAnalyst1_AddLowestPointsClass");
            }
            Console.WriteLine("lowest points");
            arcMap.Click("NA_ProfileAnalyst1_DrawLowestPolylineClass");
            return 0;
        }
    }
}
