// Stand-in for the GIS data library (the Data namespace): an in-memory workspace whose datasources,
// datasets and recordsets really hold records and check field names, value types and geometry kinds.
// Geometry text is parsed by NetTopologySuite and NetTopologySuite.IO.GeoJSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace SuperMap.Data
{
    public enum EngineType { Memory }

    public enum DatasetType { Point, Line, Region, CAD }

    public enum FieldType { Boolean, Int32, Int64, Double, DateTime, Text }

    public enum CursorType { Dynamic, Static }

    public enum PrjCoordSysType { EarthLongitudeLatitude }

    public class PrjCoordSys
    {
        public PrjCoordSys(PrjCoordSysType type)
        {
            Type = type;
        }

        public PrjCoordSysType Type { get; }
    }

    public class Geometry
    {
        public Geometry(NetTopologySuite.Geometries.Geometry shape)
        {
            Shape = shape;
        }

        public NetTopologySuite.Geometries.Geometry Shape { get; }
    }

    public static class Toolkit
    {
        public static Geometry GeoJsonToGeometry(string geoJson)
        {
            return new Geometry(new GeoJsonReader().Read<NetTopologySuite.Geometries.Geometry>(geoJson));
        }

        public static Geometry WKTToGeometry(string wkt)
        {
            return new Geometry(new WKTReader().Read(wkt));
        }
    }

    public class Workspace
    {
        public Datasources Datasources { get; } = new Datasources();
    }

    public class DatasourceConnectionInfo
    {
        public EngineType EngineType { get; set; }
        public string Alias { get; set; }
    }

    public class Datasources : IEnumerable<Datasource>
    {
        private readonly List<Datasource> m_items = new List<Datasource>();

        public Datasource this[string alias] => m_items.FirstOrDefault(d => string.Equals(d.Alias, alias, StringComparison.OrdinalIgnoreCase));

        public bool Contains(string alias) => this[alias] != null;

        public Datasource Create(DatasourceConnectionInfo info)
        {
            if (string.IsNullOrEmpty(info.Alias) || Contains(info.Alias))
            {
                throw new ArgumentException("The alias is empty or in use: " + info.Alias);
            }
            Datasource datasource = new Datasource(info.Alias);
            m_items.Add(datasource);
            return datasource;
        }

        public IEnumerator<Datasource> GetEnumerator() => m_items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Datasource
    {
        internal Datasource(string alias)
        {
            Alias = alias;
            Datasets = new Datasets(this);
        }

        public string Alias { get; }
        public Datasets Datasets { get; }
    }

    public class DatasetVectorInfo
    {
        public string Name { get; set; }
        public DatasetType Type { get; set; }
    }

    public class Datasets : IEnumerable<Dataset>
    {
        private readonly Datasource m_datasource;
        private readonly List<Dataset> m_items = new List<Dataset>();

        internal Datasets(Datasource datasource)
        {
            m_datasource = datasource;
        }

        public Dataset this[string name] => m_items.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));

        public bool Contains(string name) => IndexOf(name) != -1;

        public int IndexOf(string name) => m_items.FindIndex(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// A name is available when it is not empty, starts with a letter, holds only letters,
        /// digits and underscores, and no dataset of the datasource has it.
        /// </summary>
        public bool IsAvailableDatasetName(string name) => Naming.IsValid(name) && !Contains(name);

        public string GetAvailableDatasetName(string name) => Naming.GetAvailable(name, IsAvailableDatasetName);

        public DatasetVector Create(DatasetVectorInfo info)
        {
            if (!IsAvailableDatasetName(info.Name))
            {
                throw new ArgumentException("The dataset name is not available: " + info.Name);
            }
            DatasetVector dataset = new DatasetVector(info.Name, info.Type, m_datasource);
            m_items.Add(dataset);
            return dataset;
        }

        public IEnumerator<Dataset> GetEnumerator() => m_items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal static class Naming
    {
        internal static bool IsValid(string name)
        {
            return !string.IsNullOrEmpty(name) && char.IsLetter(name[0]) && name.All(c => char.IsLetterOrDigit(c) || c == '_');
        }

        internal static string GetAvailable(string name, Func<string, bool> isAvailable)
        {
            if (isAvailable(name))
            {
                return name;
            }
            int index = 1;
            while (!isAvailable(name + "_" + index))
            {
                index++;
            }
            return name + "_" + index;
        }
    }

    public class Dataset
    {
        internal Dataset(string name, DatasetType type, Datasource datasource)
        {
            Name = name;
            Type = type;
            Datasource = datasource;
        }

        public string Name { get; }
        public DatasetType Type { get; }
        public Datasource Datasource { get; }
        public PrjCoordSys PrjCoordSys { get; set; }
    }

    public class Record
    {
        internal Record(Geometry geometry, Dictionary<string, object> values)
        {
            Geometry = geometry;
            Values = values;
        }

        public Geometry Geometry { get; }
        public IReadOnlyDictionary<string, object> Values { get; }
    }

    public class DatasetVector : Dataset
    {
        internal const string SystemIdField = "SysID";
        internal readonly List<Record> m_records = new List<Record>();
        private int m_nextID = 1;

        internal DatasetVector(string name, DatasetType type, Datasource datasource) : base(name, type, datasource)
        {
            // This stub names the system id field SysID, where the library's datasets name it
            // SmID, so a lookup of SmID finds no field here.
            FieldInfos.Add(new FieldInfo { Name = SystemIdField, Type = FieldType.Int32, IsSystemField = true });
        }

        public FieldInfos FieldInfos { get; } = new FieldInfos();

        /// <summary>
        /// The records the dataset holds, in the order they were added.
        /// </summary>
        public IList<Record> Records
        {
            get
            {
                lock (m_records)
                {
                    return m_records.ToList();
                }
            }
        }

        /// <summary>
        /// Both arguments are ignored, and every call gives a recordset over all stored records.
        /// The library instead gives an empty recordset when isEmpty is true and a read-only one
        /// for CursorType.Static.
        /// </summary>
        public Recordset GetRecordset(bool isEmpty, CursorType cursorType) => new Recordset(this);

        public bool IsAvailableFieldName(string name) => Naming.IsValid(name) && FieldInfos.IndexOf(name) == -1;

        public string GetAvailableFieldName(string name) => Naming.GetAvailable(name, IsAvailableFieldName);

        /// <summary>
        /// Checks the geometry's kind against the dataset type and each value against its field,
        /// and gives the record to store; throws when one doesn't fit.
        /// </summary>
        internal Record CreateRecord(Geometry geometry, Dictionary<string, object> values)
        {
            NetTopologySuite.Geometries.Geometry shape = geometry?.Shape;
            bool fits = shape != null && (Type == DatasetType.CAD
                || Type == DatasetType.Point && (shape is Point || shape is MultiPoint)
                || Type == DatasetType.Line && (shape is LineString || shape is MultiLineString)
                || Type == DatasetType.Region && (shape is Polygon || shape is MultiPolygon));
            if (!fits)
            {
                throw new ArgumentException("The geometry does not fit a " + Type + " dataset.");
            }
            Dictionary<string, object> stored = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<string, object> pair in values ?? new Dictionary<string, object>())
            {
                int index = FieldInfos.IndexOf(pair.Key);
                if (index == -1 || FieldInfos[index].IsSystemField)
                {
                    throw new ArgumentException("No field is named " + pair.Key);
                }
                stored[FieldInfos[index].Name] = ToFieldValue(FieldInfos[index].Type, pair.Value);
            }
            stored[SystemIdField] = m_nextID++;
            return new Record(geometry, stored);
        }

        private static object ToFieldValue(FieldType type, object value)
        {
            if (value == null)
            {
                return null;
            }
            CultureInfo culture = CultureInfo.InvariantCulture;
            switch (type)
            {
                case FieldType.Text:
                    return Convert.ToString(value, culture);
                case FieldType.Boolean:
                    return Convert.ToBoolean(value, culture);
                case FieldType.DateTime:
                    return Convert.ToDateTime(value, culture);
                case FieldType.Double:
                    return Convert.ToDouble(value, culture);
                default:
                    decimal number = Convert.ToDecimal(value, culture);
                    if (number != decimal.Truncate(number))
                    {
                        throw new InvalidCastException(value + " is no whole number.");
                    }
                    return type == FieldType.Int32 ? (object)decimal.ToInt32(number) : decimal.ToInt64(number);
            }
        }
    }

    public class FieldInfo
    {
        public string Name { get; set; }
        public FieldType Type { get; set; }
        public bool IsSystemField { get; internal set; }
    }

    public class FieldInfos : IEnumerable<FieldInfo>
    {
        private readonly List<FieldInfo> m_items = new List<FieldInfo>();

        public int Count => m_items.Count;

        public FieldInfo this[int index] => m_items[index];

        public FieldInfo this[string name] => m_items[IndexOf(name)];

        public int IndexOf(string name) => m_items.FindIndex(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Adds a copy of the field, so that datasets never share a field object.
        /// </summary>
        public int Add(FieldInfo fieldInfo)
        {
            if (IndexOf(fieldInfo.Name) != -1)
            {
                throw new ArgumentException("A field is already named " + fieldInfo.Name);
            }
            m_items.Add(new FieldInfo { Name = fieldInfo.Name, Type = fieldInfo.Type, IsSystemField = fieldInfo.IsSystemField });
            return m_items.Count - 1;
        }

        public IEnumerator<FieldInfo> GetEnumerator() => m_items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Recordset : IDisposable
    {
        private DatasetVector m_dataset;

        internal Recordset(DatasetVector dataset)
        {
            m_dataset = dataset;
            Batch = new BatchEditor(this);
        }

        public BatchEditor Batch { get; }

        public int RecordCount
        {
            get
            {
                lock (Records)
                {
                    return Records.Count;
                }
            }
        }

        private List<Record> Records
        {
            get
            {
                if (m_dataset == null)
                {
                    throw new ObjectDisposedException(nameof(Recordset));
                }
                return m_dataset.m_records;
            }
        }

        public bool DeleteAll()
        {
            lock (Records)
            {
                Records.Clear();
            }
            return true;
        }

        /// <summary>
        /// Does nothing and returns true, because AddNew outside a batch has already stored the
        /// record; in the library an added record is kept only once Update commits it.
        /// </summary>
        public bool Update() => true;

        public bool AddNew(Geometry geometry) => AddNew(geometry, null);

        public bool AddNew(Geometry geometry, Dictionary<string, object> values)
        {
            Record record = m_dataset.CreateRecord(geometry, values);
            if (Batch.IsEditing)
            {
                Batch.Pending.Add(record);
                if (Batch.Pending.Count >= Batch.MaxRecordCount)
                {
                    Batch.Update();
                    Batch.Begin();
                }
            }
            else
            {
                Store(new[] { record });
            }
            return true;
        }

        internal void Store(IEnumerable<Record> records)
        {
            lock (Records)
            {
                Records.AddRange(records);
            }
        }

        public void Dispose()
        {
            m_dataset = null;
        }

        public class BatchEditor
        {
            private readonly Recordset m_recordset;
            internal readonly List<Record> Pending = new List<Record>();

            internal BatchEditor(Recordset recordset)
            {
                m_recordset = recordset;
            }

            internal bool IsEditing { get; private set; }

            public int MaxRecordCount { get; set; } = int.MaxValue;

            public void Begin()
            {
                IsEditing = true;
            }

            /// <summary>
            /// Commits the records added since Begin and ends the batch.
            /// </summary>
            public bool Update()
            {
                m_recordset.Store(Pending);
                Pending.Clear();
                IsEditing = false;
                return true;
            }
        }
    }
}
