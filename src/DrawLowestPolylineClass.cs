using System;
using System.Windows.Forms;
using System.IO;

using ESRI.ArcGIS.Carto;   //for IGraphicsContainer
using ESRI.ArcGIS.CartoUI; //for IGraphicsContainer
using ESRI.ArcGIS.Display; //for rgb colours and symbols

using ESRI.ArcGIS.Geometry;        //point polylines etc
using ESRI.ArcGIS.Geodatabase;    //workspace and dsets
using ESRI.ArcGIS.esriSystem;		//for constants and interfaces

using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Framework;           //dataContext
using ESRI.ArcGIS.ArcMapUI;            //for Add-in sample model
using ESRI.ArcGIS.Desktop.AddIns;


namespace ProfileAnalyst1
{
    //two methods are similar as the GetProfileGraphClass.cs
    //the major different is no need to call 
    //polyline highlighting action
    //here, no need to bring GetSelectedPolyline method back from GetProfileGraphClass.cs

    public class DrawLowestPolylineClass : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public DrawLowestPolylineClass()
        {
        }

        protected override void OnClick()
        {
            ///building tbale//////////////////////////////////////////////////
            IRasterDataset rasterDataset;
            IWorkspaceFactory rasterWorkspaceFactory = new RasterWorkspaceFactoryClass();

            string folder = ArcMap.FileLocation;
            string fileName = ArcMap.FileName;
            ///create a .mdb file which is used to store raster value of the main raster
            /**///making the access table
            string accessTable = "LowestTable"; //this is the name of the output Table
            IWorkspaceFactory newWorkspaceFactory = new AccessWorkspaceFactoryClass();//main body of the table
            IWorkspace tableWorkspace;

            // This is a separate LowestTable.mdb, so this tool never overwrites the table that the
            // selected-line profile tool writes to PixelValueTable.mdb.
            string mdbFile = folder + @"\" + accessTable + ".mdb";//the location

            try
            {
                //get worksapce by existing the .mdb file
                tableWorkspace = newWorkspaceFactory.OpenFromFile(mdbFile, 0);
            }
            catch
            {
                //get worksapce by creating a new .mdb file
                Type WorkspaceFactoryType = Type.GetTypeFromProgID("esriDataSourcesGDB.AccessWorkspaceFactory");
                IWorkspaceFactory newWSFactory = (IWorkspaceFactory)Activator.CreateInstance(WorkspaceFactoryType);
                IWorkspaceName workspaceName = newWSFactory.Create(folder, accessTable, null, 0);
                IName name = (IName)workspaceName;
                tableWorkspace = name.Open() as IWorkspace;
            }
            //workspace2 for creating table
            IWorkspace2 workspace2 = tableWorkspace as IWorkspace2;
            IRasterWorkspace rasterWorkspace = (IRasterWorkspace)rasterWorkspaceFactory.OpenFromFile(
                folder, 0);
            rasterDataset = rasterWorkspace.OpenRasterDataset(fileName);

            /////building graph///////////////////////////////////////////////
            IDataGraphT DataGraph = new DataGraphTClass();

            //make the table, set name
            // set field
            string tableName = "GeoProfileTable";
            IFields fieldsForTable = CreateFieldsForTable();
            ITable newTable = CreateTable(workspace2, tableName, fieldsForTable);

            //------------------------
            ////unique code from the other tool
            double p_PolylineLength = 0;
                //Transfer the list of lowest points into the table
               
                for (int i = 0; i < ArcMap.list_lowestPoint.Count; i++)
                {
                    // The distance accumulates straight-line lengths between consecutive points,
                    // so list order defines the profile. Points (0,0), (3,4), (3,10) give
                    // distances 0, 5 and 11.
                    if (i != 0)
                    {
                        p_PolylineLength = p_PolylineLength +
                            Math.Sqrt(Math.Pow(ArcMap.list_lowestPoint[i].X - ArcMap.list_lowestPoint[i - 1].X, 2) +
                            Math.Pow(ArcMap.list_lowestPoint[i].Y - ArcMap.list_lowestPoint[i - 1].Y, 2));
                    }

                    // Every point gets a row, so unlike the sampled profile, repeated raster
                    // values are kept.
                    AddPointDataToTable(ArcMap.list_lowestPoint[i], p_PolylineLength, newTable, fileName, folder);
                }
            ////


            //------------------------

            //four main parts to create a graph
            //1 defining the data
            //2 defining the axis
            //3 defining the graph's type
            //4 calling the graph
            DataGraph.GeneralProperties.Title = "Profile Graph";
            DataGraph.get_AxisProperties(0).Title = "Depth";
            DataGraph.get_AxisProperties(1).Title = "Distance from FromPoint(m)";

            ISeriesProperties seriesProp = DataGraph.AddSeries("line:vertical");
            seriesProp.ColorType = esriGraphColorType.esriGraphColorCustom;
            seriesProp.CustomColor = 0;
            seriesProp.InLegend = false;


            seriesProp.Name = "ProfileGraph";
            // With an empty point list the table has no rows, and the graph still opens empty.
            seriesProp.SourceData = newTable;

            seriesProp.SetField(0, "LinearID");
            seriesProp.SetField(1, "PixelValue");
            DataGraph.Update(null);

            IDataGraphWindow2 dataGraphWindow = new DataGraphWindowClass();
            dataGraphWindow.DataGraphBase = DataGraph;
            dataGraphWindow.Application = ArcMap.Application;
            dataGraphWindow.Show(true);  
        }

        protected override void OnUpdate()
        {
        }
        //a similar function to find the lowest point in the highlighted polyline
        public IPoint SearchLowestPointInPolyline(IPolyline inputPolyline)
        {
            IPoint lowestPoint = null;
            if (inputPolyline.IsEmpty)
            {
                return lowestPoint;
            }
            else
            {
                lowestPoint = new PointClass();
                // 60000 is the starting bound, so a line whose every cell is above it returns the
                // new empty point, not null.
                double lowestPixelV = 60000.0;
                double tPolylineLength = inputPolyline.Length;
                for (double profileLength = 0.0; profileLength <= tPolylineLength; profileLength += 0.25)
                {
                    IPoint newPoint = new PointClass();
                    inputPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, profileLength, false, newPoint);
                    double tPixelV = SharedSnippet.PixelValueOfPoint(newPoint, ArcMap.FileName, ArcMap.FileLocation);
                    if (tPixelV == -1)
                    {
                        // A failed lookup anywhere along the line discards the whole search and
                        // returns null.
                        return null;
                    }
                    else if (tPixelV <= lowestPixelV)
                    {
                        lowestPixelV = tPixelV;
                        lowestPoint = newPoint;
                    }
                }
                return lowestPoint;
            }
        }

        //method to build the table
        //ArcGIS Snippet Runner Title: CreateGeodatabaseTable  SubClass:  CreateGeodatabase
        //http://arcgis.com/apl/RunSnippet.aspx?fileName=CreateGeodatabase/EditingSnippets.cs

        public ITable CreateTable(IWorkspace2 workspace, string tableName, IFields fields)
        {
            if (workspace == null)
                return null;

            UID classIDClass = new UIDClass();
            IFeatureWorkspace featureWorkspace = (IFeatureWorkspace)workspace;
            ITable newTable;

            if (workspace.get_NameExists(esriDatasetType.esriDTTable, tableName))
            {
                //remove the old one and create this one

                newTable = featureWorkspace.OpenTable(tableName);
                IDataset tableDataset = (IDataset)newTable;
                tableDataset.Delete();
            }
            classIDClass.Value = "esriGeoDatabase.Object";

            //check field
            IFieldChecker fieldChecker = new FieldCheckerClass();
            IEnumFieldError enumFieldError = null;
            IFields validatedFields = null;
            fieldChecker.ValidateWorkspace = (IWorkspace)workspace;
            fieldChecker.Validate(fields, out enumFieldError, out validatedFields);

            //create table
            newTable = featureWorkspace.CreateTable(tableName, validatedFields, classIDClass, null, "");
            return newTable;

        }
        public IFields CreateFieldsForTable()
        {
            //integer, objectid ,fid
            //double, LinearID
            //double PixelV, vlaue
            IFields fields = new FieldsClass();
            IFieldsEdit fieldsEdit = fields as IFieldsEdit;
            fieldsEdit.FieldCount_2 = 3;

            IField field = new FieldClass();
            IFieldEdit fieldEdit = (IFieldEdit)field;
            fieldEdit.Name_2 = "ObjectID";
            fieldEdit.AliasName_2 = "FID";
            fieldEdit.Type_2 = esriFieldType.esriFieldTypeOID;
            fieldsEdit.set_Field(0, field);

            IField field1 = new FieldClass();
            IFieldEdit fieldEdit1 = field1 as IFieldEdit;
            fieldEdit1.Name_2 = "LinearID";
            fieldEdit1.Type_2 = esriFieldType.esriFieldTypeDouble;
            fieldsEdit.set_Field(1, field1);

            IField field2 = new FieldClass();
            IFieldEdit fieldEdit2 = field2 as IFieldEdit;
            fieldEdit2.Name_2 = "PixelValue";
            fieldEdit2.Type_2 = esriFieldType.esriFieldTypeDouble; //this can be changed 
            fieldsEdit.set_Field(2, field2);

            return fields;
        }
        //
        //similar with the first two methods
        //
        //
        //update the table by inserting a new row into the table
        public void AddPointDataToTable(IPoint point, double distance, ITable table, string fileName, string fileLocation)
        {
            if ((point.IsEmpty) || (table == null))
                return;
            try
            {
                // A failed lookup still stores a row, with -1 as the pixel value, since this
                // method has no check for it.
                double RasterV1 = SharedSnippet.PixelValueOfPoint(point, fileName, fileLocation);
                IRow row = table.CreateRow();


                IRowSubtypes rowSubtypes = row as IRowSubtypes;
                rowSubtypes.InitDefaultValues();
                row.set_Value(1, distance);
                row.set_Value(2, RasterV1);
                row.Store();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fail to update table.\n" + ex.ToString());
            }
        }
    }
}
