using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;

namespace ProfileAnalyst1
{
    //the tool makes the raster layer selected in the table of contents
    //the raster that the other tools read
    public class SettingClass : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public SettingClass()
        {
        }

        protected override void OnClick()
        {
            IRasterLayer rasterLayer = ArcMap.Document.SelectedLayer as IRasterLayer;
            if (rasterLayer == null)
            {
                MessageBox.Show("Please select a raster layer in the table of contents.");
                return;
            }
            ArcMap.FileName = Path.GetFileName(rasterLayer.FilePath);
            ArcMap.FileLocation = Path.GetDirectoryName(rasterLayer.FilePath);
        }

        protected override void OnUpdate()
        {
        }
    }
}
