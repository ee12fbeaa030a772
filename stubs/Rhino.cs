/*
 * Stand-in for Rhino, the CAD host: the active document with its string table and the picture
 * frames added to it, and the plane a frame lies on. Only what the plug-in calls is here.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Rhino
{
    public class RhinoDoc
    {
        public static RhinoDoc ActiveDoc { get; set; } = new RhinoDoc();
        public StringTable Strings { get; } = new StringTable();
        public ObjectTable Objects { get; } = new ObjectTable();
    }

    /// <summary>
    /// Keys keep the order in which they were first set; a missing key or index gives null.
    /// </summary>
    public class StringTable
    {
        private readonly OrderedDictionary table = new OrderedDictionary();
        public string GetValue(string key) => (string)table[key];
        public string GetKey(int index) => table.Keys.Cast<string>().ElementAtOrDefault(index);
        public void SetString(string key, string value) => table[key] = value;
    }

    public class ObjectTable
    {
        public readonly List<(Guid Id, Plane Plane, string Path, bool AsMesh, double Width, double Height, bool SelfIllumination, bool EmbedBitmap)> PictureFrames
            = new List<(Guid, Plane, string, bool, double, double, bool, bool)>();

        public Guid AddPictureFrame(Plane plane, string texturePath, bool asMesh, double width, double height, bool selfIllumination, bool embedBitmap)
        {
            var id = Guid.NewGuid();
            PictureFrames.Add((id, plane, texturePath, asMesh, width, height, selfIllumination, embedBitmap));
            return id;
        }
    }
}

namespace Rhino.Geometry
{
    public struct Point3d
    {
        public readonly double X, Y, Z;
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public override string ToString() => FormattableString.Invariant($"{X},{Y},{Z}");
    }

    public struct Plane
    {
        public static Plane Unset => new Plane(new Point3d(double.NaN, double.NaN, double.NaN));
        public readonly Point3d Origin;
        public Plane(Point3d origin) { Origin = origin; }
    }
}

namespace Rhino.UI
{
    /// <summary>Present only so that the plug-in's using line resolves.</summary>
    public static class Dialogs { }
}
