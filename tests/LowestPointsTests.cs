/*
 * Checks that AddLowestPoints stores each selected line's lowest cell in the static
 * ArcMap.list_lowestPoint, which is emptied first because it outlives each test, and that
 * DrawLowestPolyline graphs the points in the order they were added.
 */
using ESRI.ArcGIS.Carto;
using Xunit;

namespace ProfileAnalyst1.Tests
{
    public class LowestPointsTests
    {
        [Fact]
        public void LowestPolylineGraphRunsThroughEachLinesLowestPoint()
        {
            Host.UseRaster("ncols 5\nnrows 5\nxllcorner 0\nyllcorner 0\ncellsize 1\n"
                + "2 8 8 8 8\n9 9 9 9 9\n9 9 9 4 9\n9 9 9 9 9\n9 9 9 1 9\n");
            ArcMap.list_lowestPoint.Clear();
            ((IGraphicsContainerSelect)ArcMap.Document.FocusMap).UnselectAllElements();
            Host.Click(ThisAddIn.IDs.AddLowestPointsClass); // nothing selected: nothing added
            // The last sample in the lowest cell: (0.75, 4.5), (3.75, 0.5), (3.75, 2.5).
            foreach (string line in new[] { "0.5 4.5, 4.5 4.5", "0.5 0.5, 4.5 0.5", "0.5 2.5, 4.5 2.5" })
            {
                Host.App.DrawLine(line);
                int messageBoxes;
                Host.Click(ThisAddIn.IDs.AddLowestPointsClass, out messageBoxes);
                Assert.Equal(0, messageBoxes);
            }
            // x is the distance along the path through the points: (0.75,4.5) to (3.75,0.5) is 5,
            // a 3-4-5 triangle, and 2 more to (3.75,2.5) gives 7; y is the cell values 2, 1 and 4.
            Assert.Equal(new[] { "0\t2", "5\t1", "7\t4" }, Host.Click(ThisAddIn.IDs.DrawLowestPolylineClass));
        }

        [Fact]
        public void LowestPolylineGraphWithNoPointsIsEmpty()
        {
            Host.UseRaster("ncols 1\nnrows 1\nxllcorner 0\nyllcorner 0\ncellsize 1\n5\n");
            ArcMap.list_lowestPoint.Clear();
            // An empty list still shows a graph, but one with no data points.
            Assert.Empty(Host.Click(ThisAddIn.IDs.DrawLowestPolylineClass));
        }
    }
}
