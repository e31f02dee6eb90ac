using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Desktop.AddIns;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using ESRI.ArcGIS.DataSourcesRaster;
namespace ProfileAnalyst1
{
    /// <summary>
    /// Static Class for common used properties, methods.
    /// </summary>
    internal static class ThisAddIn
    {
        #region add-in Metadata
        internal static string Name
        {
            get { return "ProfileAnalyst1"; }
        }

        internal static string AddInID
        {
            get { return "{ec6c5080-b39c-465f-9e45-8871e5a280b0}"; }
        }

        internal static string Company
        {
            get { return "NA"; }
        }

        internal static string Version
        {
            get { return "1.0"; }
        }

        internal static string Description
        {
            get { return "A profile analysis tool box based on Raster Value on the map"; }

        }

        internal static string Author
        {
            get { return "NA"; }
        }

        internal static string Date
        {
            get { return "24/02/2015"; }
        }
        #endregion

        #region Common resources

        /// <summary>
        /// Wrapper class for obtaining a UID from its string representation
        /// </summary>
        /// <param name="id">The UID as a string</param>
        /// <returns>The UID value</returns>
        internal static UID ToUID(this string id)
        {
            UID uid = new UIDClass();
            uid.Value = id;
            return uid;
        }

        /// <summary>
        /// Define the ID's of the add-in
        /// </summary>
        internal class IDs
        {
            /// <summary>
            /// These ID strings must match the add-in configuration entries for each button and
            /// tool, or lookups by ID fail.
            /// </summary>
            internal static string SettingClass { get { return "NA_ProfileAnalyst1_SettingClass"; } }
            internal static string ToolDrawPolylineClass { get { return "NA_ProfileAnalyst1_ToolDrawPolylineClass"; } }
            internal static string GenerateNormalLineClass { get { return "NA_ProfileAnalyst1_GenerateNormalLineClass"; } }

            internal static string AddLowestPointsClass { get { return "NA_ProfileAnalyst1_AddLowestPointsClass"; } }
            internal static string GetProfileGraphClass { get { return "NA_ProfileAnalyst1_GetProfileGraphClass"; } }
            internal static string DrawLowestPolylineClass { get { return "NA_ProfileAnalyst1_DrawLowestPolylineClass"; } }
        }

        #endregion

    }
    /// <summary>
    /// Static Class for wrapper of ArcMap application interfaces.
    /// </summary>
    internal static class ArcMap
    {
        private static IApplication s_app = null;
        private static IDocumentEvents_Event s_docEvent =null;

        /// <summary>
        /// These statics are shared by all tools in the add-in and live for the whole ArcMap
        /// session, so each tool sees values set by the others.
        /// </summary>
        public static IPolyline Go_Polyline;
        /// <summary>
        /// ListPolyline stays null until InitializeListPolyline is called.
        /// </summary>
        public static List<IPolyline> ListPolyline;
        public static IPolyline lowestPolyline;

        //shared parameters 
        public static string FileName;//the name of the selected raster
        public static string FileLocation;// the folder to store the table

        //shared parameters for further graph making
        //a list of points, which is the lowest in the profile line
        public static List<IPoint> list_lowestPoint;

        public static double TotalLength=0;//keep updating the total length and extend length
        
        //default value
        public static double PlaneWidth = 30;
        public static int PlaneNumbers = 1;
        public static int TotalSegments = 0;

        #region Wrapper interface properties

        /// <summary>
        /// Reference to the ArcMap application object
        /// </summary>
        public static IApplication Application
        {
            get
            {
                // The hook is fetched lazily on first access and cached for the rest of the
                // session.
                if (s_app == null)
                    s_app = ProfileAnalyst1.Internal.AddInStartupObject.GetHook<IMxApplication>() as IApplication;

                return s_app;
            }
        }
        /// <summary>
        /// Reference to the ArcMap document
        /// </summary>
        public static IMxDocument Document
        {
            get
            {
                return (Application != null) ? Application.Document as IMxDocument : null;
                 
            }
        }

        public static IMxApplication ThisApplication
        {
            get
            {
                return Application as IMxApplication;
            }
        }

        /// <summary>
        /// Reference to the Docment's DockableWindowManager
        /// </summary>
        public static IDockableWindowManager DockableWindowManager
        {
            get
            {
                return Application as IDockableWindowManager;
            }
        }

        /// <summary>
        /// Reference to the Map Events
        /// </summary>
        public static IDocumentEvents_Event Events
        {
            get
            {
                // Each access recasts the current document, so a new document's events are
                // returned rather than a stale one.
                s_docEvent = Document as IDocumentEvents_Event;
                return s_docEvent;
            }
        }
        #endregion

        public static void InitializeListPolyline()
        {
            ListPolyline = new List<IPolyline>();
        }
        //nothing will happen unless the Initialization happens

        public static void InitializeListLowestPoint()
        {
            list_lowestPoint = new List<IPoint>();
        }
    }
}
