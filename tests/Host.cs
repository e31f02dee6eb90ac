using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArcMapStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProfileAnalyst1.Tests
{
    // The one stand-in ArcMap of the test run, with the add-in loaded: ArcMap.Application keeps the first hook.
    internal static class Host
    {
        internal static readonly ArcMapApplication App = Load();

        private static ArcMapApplication Load()
        {
            ArcMapApplication app = new ArcMapApplication();
            app.LoadAddIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.esriaddinx"));
            return app;
        }

        // Writes the grid to a new folder, adds it as the selected raster layer and clicks Setting.
        internal static string UseRaster(string grid)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "grid.asc");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, grid);
            App.AddRasterLayer(path);
            Click(ThisAddIn.IDs.SettingClass);
            return path;
        }

        // Clicks the button, pressing OK on each message box the code shows, and returns the data points of the
        // graph it showed, or null where it showed none; messageBoxes counts the boxes.
        internal static string[] Click(string id, out int messageBoxes)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            int boxes = 0;
            using (Timer okPresser = new Timer { Interval = 20 })
            {
                okPresser.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                    {
                        box.Close();
                        boxes++;
                    }
                };
                okPresser.Start();
                Console.SetOut(output);
                try
                {
                    App.Click(id);
                }
                finally
                {
                    Console.SetOut(console);
                }
            }
            messageBoxes = boxes;
            if (output.ToString() == "")
                return null;
            return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                .Where(line => line.Contains("\t")).ToArray();
        }

        internal static string[] Click(string id)
        {
            int messageBoxes;
            return Click(id, out messageBoxes);
        }
    }
}
