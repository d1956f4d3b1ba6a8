// Stand-in for the maker's XrMapLib, a COM library that XrGeocoder uses to write shapefiles.
// It keeps the COM-interop shape (interfaces, and classes named ...Class) and holds only what
// frmMain calls. The point shapefile (.shp, .shx, .dbf) is written by NetTopologySuite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;

namespace XrMapLib
{
    public enum XrShapeTypeEnum
    {
        Point = 1
    }

    public interface ITool
    {
        EsriShpFileHandler CreateEsriShpFileHandler(string FileName, XrShapeTypeEnum ShapeType, FieldSetDefine FieldSet);
    }

    public interface FieldSetDefine
    {
        void AddStringField(string Name, int Width);
    }

    public interface ValueList
    {
        void AddValueByString(string Value);
    }

    public interface EsriShpFileHandler
    {
        bool UTF8 { get; set; }
        bool AddPoint(double X, double Y, ValueList Values);
        void Close();
    }

    public class ToolClass : ITool
    {
        // Returns null when the file cannot be created or a field cannot be defined.
        public EsriShpFileHandler CreateEsriShpFileHandler(string FileName, XrShapeTypeEnum ShapeType, FieldSetDefine FieldSet)
        {
            try
            {
                var fields = new List<DbfField>();
                foreach (var field in ((FieldSetDefineClass)FieldSet).Fields)
                    fields.Add(new DbfCharacterField(field.Key, field.Value));
                File.Create(FileName).Dispose();
                return new EsriShpFileHandlerClass(FileName, fields.ToArray());
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public class FieldSetDefineClass : FieldSetDefine
    {
        internal List<KeyValuePair<string, int>> Fields = new List<KeyValuePair<string, int>>();

        public void AddStringField(string Name, int Width)
        {
            Fields.Add(new KeyValuePair<string, int>(Name, Width));
        }
    }

    public class ValueListClass : ValueList
    {
        internal List<string> Values = new List<string>();

        public void AddValueByString(string Value)
        {
            Values.Add(Value);
        }
    }

    public class EsriShpFileHandlerClass : EsriShpFileHandler
    {
        private readonly string strFileName;
        private readonly DbfField[] fields;
        private ShapefileWriter writer;

        // The .dbf text is UTF-8 when set, else the system code page.
        public bool UTF8 { get; set; }

        internal EsriShpFileHandlerClass(string FileName, DbfField[] Fields)
        {
            strFileName = FileName;
            fields = Fields;
        }

        // UTF8 is set after the handler is made, so the writer opens at the first write.
        private ShapefileWriter Writer
        {
            get
            {
                if (writer == null)
                {
                    var options = new ShapefileWriterOptions(ShapeType.Point, fields);
                    options.Encoding = UTF8 ? Encoding.UTF8 : Encoding.Default;
                    writer = Shapefile.OpenWrite(strFileName, options);
                }
                return writer;
            }
        }

        // The values go into the fields in order; false when their count is not the fields'.
        public bool AddPoint(double X, double Y, ValueList Values)
        {
            try
            {
                List<string> values = ((ValueListClass)Values).Values;
                if (values.Count != fields.Length)
                    return false;
                for (int i = 0; i < fields.Length; i++)
                    Writer.Fields[i].Value = values[i];
                Writer.Geometry = new Point(X, Y);
                Writer.Write();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Close()
        {
            Writer.Dispose();
        }
    }
}
