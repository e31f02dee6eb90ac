using System;
using System.Linq;

using ESRI.ArcGIS.Desktop.AddIns;      //
using ESRI.ArcGIS.Display;//for rgb colours and symbols
using ESRI.ArcGIS.Geodatabase;         //wk space and dsets
using ESRI.ArcGIS.Carto;               //for IGraphicsContainer
using ESRI.ArcGIS.esriSystem;//for constants and interfaces
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.Framework;

using ESRI.ArcGIS.ArcMapUI;//

using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.DataSourcesGDB;

using System.Windows.Forms;
using System.IO;
namespace ProfileAnalyst1
{
    //the tool changes the
    //raster values along the selected polyline into a graph.
    public class GetProfileGraphClass : ESRI.ArcGIS.Desktop.AddIns.Button
    
    {
        public GetProfileGraphClass()
        {
        }

        //this is very similar as the other graph tools
        protected override void OnClick()
        {
            IMxDocument MXD = ArcMap.Application.Document as IMxDocument;

            IRasterDataset rasterDataset;
            IWorkspaceFactory rasterWorkspaceFactory = new RasterWorkspaceFactoryClass();

            //return the folder of the main raster
            string folder = ArcMap.FileLocation;
            //return the file name of the main raster
            string fileName = ArcMap.FileName;
            ///create a .mdb file which is used to store raster value of the main raster
            /**///making the access table
            string accessTable = "PixelValueTable"; //this is the name of the output Table
            IWorkspaceFactory newWorkspaceFactory = new AccessWorkspaceFactoryClass();//main body of the table
            IWorkspace tableWorkspace;

            string mdbFile = folder + @"\" + accessTable + ".mdb";//the location
            // The .mdb path is folder, a backslash, then the table name plus ".mdb", so a
            // FileLocation that already ends in a separator yields a doubled backslash.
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
            try
            {
                IWorkspace2 workspace2 = tableWorkspace as IWorkspace2;
                // This raster workspace and dataset are opened here, but every pixel lookup below
                // reopens the raster by name through SharedSnippet.PixelValueOfPoint.
                IRasterWorkspace rasterWorkspace = (IRasterWorkspace)rasterWorkspaceFactory.OpenFromFile(
                    folder, 0);
                rasterDataset = rasterWorkspace.OpenRasterDataset(fileName);

                IPolyline inputPolyline = GetSelectedPolyline(MXD);  
                // GetSelectedPolyline returns null both when nothing is selected and when the
                // selected element is not a polyline, so both cases reach the message below.
                if (inputPolyline != null)
                {
                    MessageBox.Show(inputPolyline.Length.ToString());
                    IFields fieldsForTable = CreateFieldsForTable();
                    //make the table, set name
                    string tableName = "GeoProfileTable";
                    
                    // Any existing GeoProfileTable in this workspace is deleted and rebuilt, so
                    // each click replaces the previous profile rather than adding to it.
                    ITable newTable = CreateTable(workspace2, tableName, fieldsForTable);

                    // The table must be filled before the series is bound to it, because
                    // DataGraph.Update reads the rows present at that moment.
                    AddPixelDataToTable(inputPolyline, newTable, fileName, folder);
                    
                    //four main parts to create a graph
                    //1 defining the data
                    //2 defining the axis
                    //3 defining the graph's type
                    //4 calling the graph
                    IDataGraphT DataGraph;
                    ISeriesProperties seriesProp;
                    IDataGraphWindow2 dataGraphWindow;

                    //define the graph
                    DataGraph = new DataGraphTClass();
                    DataGraph.GeneralProperties.Title = "Profile Graph";

                    // Axis 0 carries the raster value and axis 1 the distance along the line,
                    // matching the two SetField calls below.
                    DataGraph.get_AxisProperties(0).Title = "Depth";
                    DataGraph.get_AxisProperties(1).Title = "Distance from FromPoint(m)";

                    seriesProp = DataGraph.AddSeries("line:vertical");
                    seriesProp.ColorType = esriGraphColorType.esriGraphColorCustom;
                    seriesProp.CustomColor = 0;
                    seriesProp.InLegend = false;

                    
                    seriesProp.Name = "ProfileGraph";
                    //the table,whose fields are 
                    // ObjectID	LinearID	PixelValue
                    seriesProp.SourceData = newTable;
                  
                    // The field names must match CreateFieldsForTable exactly; index 0 supplies
                    // the distance and index 1 the raster value.
                    seriesProp.SetField(0, "LinearID");
                    seriesProp.SetField(1, "PixelValue");
                    DataGraph.Update(null);
                    //Create and show the data graph window.
                    dataGraphWindow = new DataGraphWindowClass();
                    dataGraphWindow.DataGraphBase = DataGraph;
                    dataGraphWindow.Application = ArcMap.Application;
                    dataGraphWindow.Show(true);               
                }
                else
                {
                    MessageBox.Show("selectedPoint Is Empty");
                }
                    
                
                }
                
                catch (Exception ex)
                {
                   // Any failure in opening the raster, building the table or showing the graph
                   // ends here with the full exception text, and no partial graph is shown.
                   MessageBox.Show(ex.ToString());
                }
        }

        protected override void OnUpdate()
        {
        }
        //this method is similar with other tools
        //it is used to return a graphic polyline to the method which calls it.
        public IPolyline GetSelectedPolyline(IMxDocument mxDoc)
        {
    
    IPolyline inputPolyline;

    IMap outMap = mxDoc.ActivatedView.FocusMap;

    // The selection is read from the focus map's graphics container, so only graphic elements
    // count, not selected features.
    IGraphicsContainerSelect graphicsContSelect = outMap as IGraphicsContainerSelect;


    try
    {
        // DominantElement is the one element used even when several are selected; the cast to
        // IPolyline gives null for other geometry types, and no exception is thrown in that case.
        IElement inputElement = graphicsContSelect.DominantElement;
        IGeometry inputGeometry = inputElement.Geometry;
        inputPolyline = inputGeometry as IPolyline;
    }
    catch (Exception ex)
    {
        MessageBox.Show("No polyline is selected.\n" + ex.ToString());
        return null;
    }
    return inputPolyline;
}
        ///
        /// Create a table inside .mdb file
        /// 
        /// 
        public ITable CreateTable(IWorkspace2 workspace, string tableName, IFields fields)
        {
            if (workspace == null)
                return null;
            UID classIDClass = new UIDClass();
            IFeatureWorkspace featureWorkspace = (IFeatureWorkspace)workspace;
            ITable newTable ;

            // Deleting an existing table first is required because CreateTable fails when the name
            // is already taken.
            if (workspace.get_NameExists(esriDatasetType.esriDTTable, tableName))
            {
                //remove the old one and create tihs ne one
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
            // The validated field set, not the input, is passed on, since validation may rename
            // fields invalid for an Access workspace; the errors list is not examined.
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
            // Three slots are reserved and filled by index; the row writers rely on index 1 being
            // LinearID and index 2 being PixelValue.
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
        //inputPolyline Coming from the graphic polyline, its raster values are saved into the table
        public void AddPixelDataToTable(IPolyline inputPolyline, ITable table, string fileName, string fileLocation)
        {
            if ((inputPolyline.IsEmpty) || (table == null))
                return;

            try
            {
                double tPolylineLength = inputPolyline.Length;
                IPoint fromPoint = new PointClass();
                //there is only one feature
                inputPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, 0,false, fromPoint);
                double RasterV1 = SharedSnippet.PixelValueOfPoint(fromPoint, fileName, fileLocation);
                
                //start from the 0 of the profile, raster sampling distance = 0.25
                //no special reason to choose this number
                for (double profileLength = 0.0; profileLength <= tPolylineLength; profileLength += 0.25)
                {
                    //Query a point from the input polyline
                    //queryPoint has to share the same spatial reference with the inputPolyline
                    IPoint newPoint = new PointClass();
                    inputPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, profileLength, false, newPoint);
                    double RasterV2 = SharedSnippet.PixelValueOfPoint(newPoint, fileName, fileLocation);
                    // -1 is the failure signal from PixelValueOfPoint, so a real cell value of -1
                    // also stops sampling, and rows already stored are kept.
                    if (RasterV2 == -1)
                    {
                        MessageBox.Show("Unable to track raster value");
                        return;
                    }

                    //only store a row when the raster value changes
                    if ((RasterV1!=RasterV2)||(profileLength == 0))
                    {
                        IRow row = table.CreateRow();
                        IRowSubtypes rowSubtypes = row as IRowSubtypes;
                        rowSubtypes.InitDefaultValues();
                        // Indexes 1 and 2 are LinearID and PixelValue; index 0 is the ObjectID the
                        // workspace assigns.
                        row.set_Value(1, profileLength);
                        row.set_Value(2, RasterV2);
                        row.Store();
                        RasterV1 = RasterV2;
                    }
                   
                }
                
            }
            catch (Exception ex)
            {
               MessageBox.Show("Fail to update table.\n" + ex.ToString());
            }
        }

        }

}
