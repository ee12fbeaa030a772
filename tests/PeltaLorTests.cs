/*
 * Tests of the plug-in's jobs: the .gha is loaded and each component solved as the start does it,
 * against a fresh active document for every test.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Rhino;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

namespace PeltaLor
{
    /// <summary>
    /// Each test reaches the plug-in only through Solve and RhinoDoc.ActiveDoc, checking what a
    /// component writes to its outputs or adds to the document.
    /// </summary>
    public class PeltaLorTests
    {
        /// <summary>
        /// The plug-in is loaded once and shared by every test. Host.Load calls Single on the
        /// plug-in's GH_AssemblyInfo types, so loading throws unless the .gha holds exactly one
        /// such type.
        /// </summary>
        private static readonly (GH_AssemblyInfo Info, GH_Component[] Components) Plugin =
            Host.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PeltaLor.gha"));

        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor gives every test an empty
        /// document. It also undoes a test that replaces the static ActiveDoc or sets it to null.
        /// </summary>
        public PeltaLorTests() => RhinoDoc.ActiveDoc = new RhinoDoc();

        /// <summary>
        /// Single throws unless exactly one component has this name. Each input is passed as
        /// name=value text, as on the host's command line.
        /// </summary>
        private static object[] Solve(string component, params string[] inputs) =>
            Plugin.Components.Single(c => c.Name == component).Solve(inputs);

        [Fact]
        public void LoadsPluginInfoAndFourComponents()
        {
            Assert.Equal("PeltaLor", Plugin.Info.Name);
            Assert.Equal("1.0.0.0", Plugin.Info.AssemblyVersion);
            // Counting distinct GUIDs checks that there are four components and that no two share
            // a ComponentGuid.
            Assert.Equal(4, Plugin.Components.Select(c => c.ComponentGuid).Distinct().Count());
        }

        [Fact]
        public void ContentListGivesEachOutputItsOwnKey()
        {
            // The array order is the output order, and the string table keeps keys in the order
            // they were set. The sequence check at the end therefore also checks that output i
            // reads the key at position i.
            var keys = new[] { "WorkingDir", "EpwPath", "DdyPath", "StatPath", "North", "StartMon", "EndMon", "StartDay", "EndDay", "StartHour", "EndHour",
                "WindVector_X", "WindVector_Y", "WindVector_Z", "Windward", "Leeward", "Sides", "Height", "MeshSizeOfMeshing", "MeshSizeOfProbe", "HeightofSample", "CpuNumber" };
            foreach (var key in keys)
                RhinoDoc.ActiveDoc.Strings.SetString("IxvirenLBTPro_" + key, key + " value");
            Assert.Equal(keys.Select(k => k + " value"), Solve("ContentList"));
            // A new document holds no strings, so every output is expected to be unset, and Solve
            // returns null for it.
            RhinoDoc.ActiveDoc = new RhinoDoc();
            Assert.All(Solve("ContentList"), Assert.Null);
        }

        [Fact]
        public void GetValueByKeyReadsTheGivenKeyOnly()
        {
            RhinoDoc.ActiveDoc.Strings.SetString("a", "1");
            Assert.Equal("1", Solve("GetValueByKey", "key=a")[0]);
            // With no document and no key input, the component is expected to leave its output
            // unset rather than throw.
            RhinoDoc.ActiveDoc = null;
            Assert.Null(Solve("GetValueByKey")[0]);
        }

        [Fact]
        public void KeyByIndexNeedsTheToggleOn()
        {
            RhinoDoc.ActiveDoc.Strings.SetString("a", "1");
            RhinoDoc.ActiveDoc.Strings.SetString("b", "2");
            // Index 1 is the second key set, "b". The output is a list, so Solve returns it as a
            // one-item list.
            Assert.Equal(new[] { "b" }, Solve("Key By Index", "toggle=true", "index=1")[0]);
            Assert.Null(Solve("Key By Index", "toggle=false", "index=1")[0]);
            // With the toggle input not given, the output is expected to stay unset, as it is when
            // the toggle is false.
            Assert.Null(Solve("Key By Index", "index=1")[0]);
        }

        [Fact]
        public void InsertPictureConvertsToJpegAndAddsOneFrame()
        {
            var png = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (var image = new Bitmap(4, 4)) image.Save(png, ImageFormat.Png);
            // The component's first output stays null. The PNG is written as a JPEG with the same
            // name beside it. The frame then points at that JPEG, lies on a plane with origin
            // 1,2,3 and is 20 by 10.
            Assert.Null(Solve("Insert picture to Rhino", "toggle=true", "filepath=" + png, "plane=1,2,3", "width=20", "height=10")[0]);
            var jpg = Path.ChangeExtension(png, ".jpg");
            var frame = RhinoDoc.ActiveDoc.Objects.PictureFrames.Single();
            Assert.Equal(ImageFormat.Jpeg.Guid, Image.FromFile(jpg).RawFormat.Guid);
            Assert.Equal((jpg, "1,2,3", false, 20.0, 10.0, true, true),
                (frame.Path, frame.Plane.Origin.ToString(), frame.AsMesh, frame.Width, frame.Height, frame.SelfIllumination, frame.EmbedBitmap));
        }

        [Fact]
        public void InsertPictureUsesJpegAsItIsAndDefaultsTo500()
        {
            // A new folder for each run lets the file count at the end see only what this test and
            // the component wrote.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var jpg = Path.Combine(dir, "a.jpg");
            using (var image = new Bitmap(4, 4)) image.Save(jpg, ImageFormat.Jpeg);
            Solve("Insert picture to Rhino", "toggle=true", "filepath=" + jpg, "plane=0,0,0");
            var frame = RhinoDoc.ActiveDoc.Objects.PictureFrames.Single();
            Assert.Equal((jpg, 500.0, 500.0), (frame.Path, frame.Width, frame.Height));
            // A single file in the folder shows that the component added no converted copy of a
            // file that is already JPEG.
            Assert.Single(Directory.GetFiles(dir));
        }

        [Fact]
        public void InsertPictureAddsNothingWithToggleOffOrNoPath()
        {
            // The first call gives no toggle input and the second an empty path. Neither may add a
            // frame.
            Solve("Insert picture to Rhino", "filepath=a.png", "plane=0,0,0");
            Solve("Insert picture to Rhino", "toggle=true", "filepath=", "plane=0,0,0");
            Assert.Empty(RhinoDoc.ActiveDoc.Objects.PictureFrames);
        }
    }
}
