// Stand-in for the ArcObjects assembly ESRI.ArcGIS.DataSourcesRaster: a folder of rasters, each an ESRI ASCII
// grid file (ncols, nrows, xllcorner, yllcorner, cellsize, optional NODATA_value, then the rows from the top).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesRaster
{
    public interface IRasterWorkspace
    {
        IRasterDataset OpenRasterDataset(string name);
    }

    public interface IRaster2
    {
        int ToPixelColumn(double x);
        int ToPixelRow(double y);
        object GetPixelValue(int band, int column, int row);
    }

    public class RasterWorkspaceFactoryClass : IWorkspaceFactory
    {
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            if (!Directory.Exists(fileName))
                throw new DirectoryNotFoundException("No raster folder " + fileName);
            return new RasterWorkspace { Folder = fileName };
        }

        // A raster workspace is a plain folder, made by making the folder.
        public IWorkspaceName Create(string parentDirectory, string name, IPropertySet connectionProperties, int hWnd)
        {
            throw new NotSupportedException();
        }

        private class RasterWorkspace : IWorkspace, IRasterWorkspace
        {
            internal string Folder;

            public IRasterDataset OpenRasterDataset(string name)
            {
                return new AsciiGrid(File.ReadAllText(Path.Combine(Folder, name)));
            }
        }
    }

    internal class AsciiGrid : IRasterDataset, IRaster, IRaster2
    {
        private readonly Dictionary<string, double> header = new Dictionary<string, double>();
        private readonly double[] cells;
        private readonly int columns, rows;

        internal AsciiGrid(string text)
        {
            string[] words = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            int i = 0;
            for (; char.IsLetter(words[i][0]); i += 2)
                header[words[i].ToLowerInvariant()] = double.Parse(words[i + 1], CultureInfo.InvariantCulture);
            cells = words.Skip(i).Select(word => double.Parse(word, CultureInfo.InvariantCulture)).ToArray();
            columns = (int)header["ncols"];
            rows = (int)header["nrows"];
        }

        public IRaster CreateDefaultRaster()
        {
            return this;
        }

        /// <summary>
        /// Only xllcorner, yllcorner and cellsize place the grid here. A grid that gives xllcenter
        /// or yllcenter, which the ESRI ASCII grid format allows, fails in this stub with a missing
        /// key.
        /// </summary>
        public int ToPixelColumn(double x)
        {
            return (int)Math.Floor((x - header["xllcorner"]) / header["cellsize"]);
        }

        public int ToPixelRow(double y)
        {
            return (int)Math.Floor((header["yllcorner"] + rows * header["cellsize"] - y) / header["cellsize"]);
        }

        // A NoData cell gives null.
        public object GetPixelValue(int band, int column, int row)
        {
            if (band != 0 || column < 0 || column >= columns || row < 0 || row >= rows)
                throw new ArgumentOutOfRangeException("column, row", "The cell (" + column + ", " + row + ") of band " + band + " is outside the raster");
            double value = cells[row * columns + column];
            double noData;
            // This stub always returns a boxed double, whatever numbers the grid holds. ArcObjects
            // gives the value in the raster's own pixel type.
            return header.TryGetValue("nodata_value", out noData) && value == noData ? null : (object)value;
        }
    }
}
