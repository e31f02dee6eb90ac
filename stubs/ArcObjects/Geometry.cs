// Stand-in for the ArcObjects assembly ESRI.ArcGIS.Geometry: points, and polylines made of straight segments
// between their vertices.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType
    {
        esriGeometryPoint = 1,
        esriGeometryPolyline = 3
    }

    public enum esriSegmentExtension
    {
        esriNoExtension = 0
    }

    public interface IGeometry
    {
        esriGeometryType GeometryType { get; }
        bool IsEmpty { get; }
    }

    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
    }

    public interface IPolyline : IGeometry
    {
        double Length { get; }
        void QueryPoint(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, IPoint outPoint);
    }

    public interface ISegment
    {
    }

    public interface IEnumSegment
    {
        void Next(out ISegment outSegment, ref int outPartIndex, ref int segmentIndex);
    }

    public interface ISegmentCollection
    {
        IEnumSegment EnumSegments { get; }
    }

    public interface IPointCollection
    {
        void AddPoint(IPoint inPoint);
    }

    public class PointClass : IPoint
    {
        public double X { get; set; } = double.NaN;
        public double Y { get; set; } = double.NaN;
        public esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPoint; } }
        public bool IsEmpty { get { return double.IsNaN(X) || double.IsNaN(Y); } }
    }

    internal class LineSegment : ISegment
    {
        internal IPoint From, To;
        internal double Length { get { return Math.Sqrt(Math.Pow(To.X - From.X, 2) + Math.Pow(To.Y - From.Y, 2)); } }
    }

    public class PolylineClass : IPolyline, ISegmentCollection, IPointCollection
    {
        private readonly List<IPoint> vertices = new List<IPoint>();

        public esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPolyline; } }
        public bool IsEmpty { get { return vertices.Count == 0; } }
        public double Length { get { return Segments().Sum(s => s.Length); } }
        public IEnumSegment EnumSegments { get { return new SegmentEnumerator(Segments()); } }

        public void AddPoint(IPoint inPoint)
        {
            vertices.Add(inPoint);
        }

        private List<LineSegment> Segments()
        {
            return vertices.Skip(1).Select((to, i) => new LineSegment { From = vertices[i], To = to }).ToList();
        }

        // Without extension, a distance before the start or past the end gives the start or end point.
        public void QueryPoint(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, IPoint outPoint)
        {
            // The extension argument is ignored: every call clamps as esriNoExtension does.
            double distance = asRatio ? distanceAlongCurve * Length : distanceAlongCurve;
            IPoint from = vertices[0], to = from;
            double fraction = 0;
            foreach (LineSegment segment in Segments())
            {
                from = segment.From;
                to = segment.To;
                fraction = segment.Length == 0 ? 1 : Math.Max(0, Math.Min(1, distance / segment.Length));
                if (distance <= segment.Length)
                    break;
                distance -= segment.Length;
            }
            outPoint.X = from.X + fraction * (to.X - from.X);
            outPoint.Y = from.Y + fraction * (to.Y - from.Y);
        }

        private class SegmentEnumerator : IEnumSegment
        {
            private readonly List<LineSegment> segments;
            private int next;

            internal SegmentEnumerator(List<LineSegment> segments)
            {
                this.segments = segments;
            }

            /// <summary>
            /// A polyline here has one part, so the part index is always 0; ArcObjects polylines
            /// can hold several parts.
            /// </summary>
            public void Next(out ISegment outSegment, ref int outPartIndex, ref int segmentIndex)
            {
                outSegment = next < segments.Count ? segments[next] : null;
                if (outSegment != null)
                {
                    outPartIndex = 0;
                    segmentIndex = next++;
                }
            }
        }
    }
}
