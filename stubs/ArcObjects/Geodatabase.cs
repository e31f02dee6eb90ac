// Stand-in for the ArcObjects assembly ESRI.ArcGIS.Geodatabase: workspaces, tables with their fields and
// stored rows, and rasters, as far as the add-in uses them.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriDatasetType
    {
        esriDTTable = 10
    }

    public enum esriFieldType
    {
        esriFieldTypeDouble = 3,
        esriFieldTypeOID = 6
    }

    public interface IWorkspaceFactory
    {
        IWorkspace OpenFromFile(string fileName, int hWnd);
        IWorkspaceName Create(string parentDirectory, string name, IPropertySet connectionProperties, int hWnd);
    }

    public interface IWorkspace
    {
    }

    public interface IWorkspace2
    {
        bool get_NameExists(esriDatasetType type, string name);
    }

    public interface IFeatureWorkspace
    {
        ITable OpenTable(string name);
        ITable CreateTable(string name, IFields fields, UID clsid, UID extclsid, string configKeyword);
    }

    public interface IWorkspaceName
    {
    }

    public interface IDataset
    {
        void Delete();
    }

    public interface ITable
    {
        IRow CreateRow();
    }

    public interface IRow
    {
        void set_Value(int index, object value);
        void Store();
    }

    public interface IRowSubtypes
    {
        void InitDefaultValues();
    }

    public interface IField
    {
    }

    public interface IFieldEdit
    {
        string Name_2 { set; }
        string AliasName_2 { set; }
        esriFieldType Type_2 { set; }
    }

    public class FieldClass : IField, IFieldEdit
    {
        internal string Name, AliasName;
        internal esriFieldType Type;

        public string Name_2 { set { Name = value; } }
        public string AliasName_2 { set { AliasName = value; } }
        public esriFieldType Type_2 { set { Type = value; } }
    }

    public interface IFields
    {
    }

    public interface IFieldsEdit
    {
        int FieldCount_2 { set; }
        void set_Field(int index, IField field);
    }

    public class FieldsClass : IFields, IFieldsEdit
    {
        internal FieldClass[] Fields = new FieldClass[0];

        public int FieldCount_2 { set { Array.Resize(ref Fields, value); } }

        public void set_Field(int index, IField field)
        {
            Fields[index] = (FieldClass)field;
        }
    }

    public interface IEnumFieldError
    {
    }

    public interface IFieldChecker
    {
        IWorkspace ValidateWorkspace { set; }
        void Validate(IFields fields, out IEnumFieldError error, out IFields fixedFields);
    }

    // Every field is valid in the stand-in workspaces: validation hands the fields on as they are.
    public class FieldCheckerClass : IFieldChecker
    {
        public IWorkspace ValidateWorkspace { set { } }

        public void Validate(IFields fields, out IEnumFieldError error, out IFields fixedFields)
        {
            error = null;
            fixedFields = fields;
        }
    }

    public interface IRaster
    {
    }

    public interface IRasterDataset
    {
        IRaster CreateDefaultRaster();
    }

    // A table of a workspace that keeps its tables by name.
    internal class Table : ITable, IDataset
    {
        internal readonly FieldClass[] Fields;
        internal readonly List<object[]> Rows = new List<object[]>();
        private readonly IDictionary<string, Table> workspace;
        private readonly string name;

        internal Table(IDictionary<string, Table> workspace, string name, IFields fields)
        {
            this.workspace = workspace;
            this.name = name;
            Fields = ((FieldsClass)fields).Fields.ToArray();
            workspace.Add(name, this);
        }

        public IRow CreateRow()
        {
            return new Row(this);
        }

        public void Delete()
        {
            workspace.Remove(name);
        }

        internal IEnumerable<object> Values(string fieldName)
        {
            int index = Array.FindIndex(Fields, field => field.Name == fieldName);
            return Rows.Select(values => values[index]);
        }
    }

    // Store adds the row to its table, numbering it in the ObjectID field.
    internal class Row : IRow, IRowSubtypes
    {
        private readonly Table table;
        private object[] values;

        internal Row(Table table)
        {
            this.table = table;
            InitDefaultValues();
        }

        public void InitDefaultValues()
        {
            values = new object[table.Fields.Length];
        }

        public void set_Value(int index, object value)
        {
            values[index] = value;
        }

        public void Store()
        {
            // The stored row and this Row share one values array. So in this stub a set_Value
            // after Store changes the table at once, and a second Store adds nothing. In
            // ArcObjects, a change to a row is written only when Store is called again.
            if (table.Rows.Contains(values))
                return;
            table.Rows.Add(values);
            int objectId = Array.FindIndex(table.Fields, field => field.Type == esriFieldType.esriFieldTypeOID);
            if (objectId >= 0)
                values[objectId] = table.Rows.Count;
        }
    }
}
