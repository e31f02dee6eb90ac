/*
 * Checks the Setting button, which takes the selected raster layer's name and folder into
 * ArcMap.FileName and FileLocation. It also checks the profile graph along the selected line and
 * SharedSnippet.TotalSegments. Host.UseRaster writes each test's grid to a fresh folder.
 */
using System.IO;
using ESRI.ArcGIS.Carto;
using ArcMapStandIn;
using Xunit;

namespace ProfileAnalyst1.Tests
{
    public class ProfileTests
    {
        // Bottom row, y from 0 to 1: 8 7 6 2.
        private const string Grid = "ncols 4\nnrows 2\nxllcorner 0\nyllcorner 0\ncellsize 1\nNODATA_value -9999\n5 4 3 9\n8 7 6 2\n";

        [Fact]
        public void SettingChoosesTheSelectedRasterLayerAndNeedsOne()
        {
            string path = Host.UseRaster(Grid);
            Assert.Equal("grid.asc", ArcMap.FileName);
            Assert.Equal(Path.GetDirectoryName(path), ArcMap.FileLocation);

            ((MxDocument)Host.App.Document).SelectedLayer = null;
            int messageBoxes;
            Host.Click(ThisAddIn.IDs.SettingClass, out messageBoxes);
            Assert.Equal(1, messageBoxes);
            // With no layer selected, Setting shows only the box and keeps the previous location.
            Assert.Equal(Path.GetDirectoryName(path), ArcMap.FileLocation);
        }

        [Fact]
        public void ProfileGraphHoldsTheDistancesWhereTheValueChanges()
        {
            Host.UseRaster(Grid);
            Host.App.DrawLine("0.5 0.5, 2 0.5, 3.5 0.5");
            int messageBoxes;
            // Along y = 0.5 the line starts at x = 0.5. It crosses cell edges at x = 1, 2 and 3,
            // which lie 0.5, 1.5 and 2.5 along it, and the values there change to 7, 6 and 2.
            Assert.Equal(new[] { "0\t8", "0.5\t7", "1.5\t6", "2.5\t2" },
                Host.Click(ThisAddIn.IDs.GetProfileGraphClass, out messageBoxes));
            Assert.Equal(1, messageBoxes); // the line's length
        }

        [Fact]
        public void ProfileGraphOfALineOffTheRasterKeepsThePointsBeforeTheEdge()
        {
            Host.UseRaster(Grid);
            Host.App.DrawLine("2.5 0.5, 5.5 0.5");
            // From x = 2.5 the value 6 changes to 2 at x = 3, which is 0.5 along the line. The
            // raster ends at x = 4, so no point past it is graphed.
            Assert.Equal(new[] { "0\t6", "0.5\t2" }, Host.Click(ThisAddIn.IDs.GetProfileGraphClass));
        }

        [Fact]
        public void NothingSelectedGivesNoProfileGraph()
        {
            Host.UseRaster(Grid);
            Host.App.DrawLine("0.5 0.5, 3.5 0.5");
            ((IGraphicsContainerSelect)ArcMap.Document.FocusMap).UnselectAllElements();
            Assert.Null(Host.Click(ThisAddIn.IDs.GetProfileGraphClass));
        }

        [Fact]
        public void TotalSegmentsCountsEachSegmentOnce()
        {
            ESRI.ArcGIS.Geometry.PolylineClass line = new ESRI.ArcGIS.Geometry.PolylineClass();
            foreach (double x in new[] { 0.0, 1, 2, 3 })
                line.AddPoint(new ESRI.ArcGIS.Geometry.PointClass { X = x, Y = x * x });
            // Four vertices, from (0,0) to (3,9), make three segments.
            Assert.Equal(3, SharedSnippet.TotalSegments(line));
        }
    }
}
