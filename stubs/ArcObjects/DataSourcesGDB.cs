// Stand-in for the ArcObjects assembly ESRI.ArcGIS.DataSourcesGDB: the personal geodatabase (.mdb), which
// cannot be had here. Each workspace keeps its tables in memory for the process (the ArcMap session), keyed
// by the path it is opened with; the first open of a path gives a new empty one.
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public class AccessWorkspaceFactoryClass : IWorkspaceFactory
    {
        private static readonly Dictionary<string, AccessWorkspace> workspaces = new Dictionary<string, AccessWorkspace>();

        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            lock (workspaces)
            {
                if (!workspaces.ContainsKey(fileName))
                    workspaces[fileName] = new AccessWorkspace();
                return workspaces[fileName];
            }
        }

        public IWorkspaceName Create(string parentDirectory, string name, IPropertySet connectionProperties, int hWnd)
        {
            return new WorkspaceName { Path = parentDirectory + @"\" + name + ".mdb" };
        }

        private class WorkspaceName : IWorkspaceName, IName
        {
            internal string Path;

            public object Open()
            {
                return new AccessWorkspaceFactoryClass().OpenFromFile(Path, 0);
            }
        }

        private class AccessWorkspace : IWorkspace, IWorkspace2, IFeatureWorkspace
        {
            private readonly Dictionary<string, Table> tables = new Dictionary<string, Table>();

            public bool get_NameExists(esriDatasetType type, string name)
            {
                return tables.ContainsKey(name);
            }

            public ITable OpenTable(string name)
            {
                return tables[name];
            }

            // Fails when the name is taken.
            public ITable CreateTable(string name, IFields fields, UID clsid, UID extclsid, string configKeyword)
            {
                return new Table(tables, name, fields);
            }
        }
    }
}
