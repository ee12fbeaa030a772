/*
 * Places an image file into the active Rhino document as a picture frame on a given plane at a
 * given size. If the file's extension is not .jpg, a JPEG copy is made first. Nothing happens
 * unless the toggle is true and a path is given.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Geometry;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace PeltaLor
{
    public class Comp_InsertPic : GH_Component
    {
        public Comp_InsertPic() : base("Insert picture to Rhino", "Insert picture to Rhino", "", "IxvirenLBTPro", "Utility") { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The toggle defaults to false, so the component adds nothing until it is switched on;
            // while it is on, every recompute adds another frame.
            pManager.AddBooleanParameter("toggle", "t", "", GH_ParamAccess.item, false);
            pManager.AddTextParameter("filepath", "f", "", GH_ParamAccess.item);
            pManager.AddPlaneParameter("plane", "p", "", GH_ParamAccess.item);
            // Width and height both default to 500 and are passed straight to the picture frame.
            pManager.AddNumberParameter("width", "w", "", GH_ParamAccess.item, 500);
            pManager.AddNumberParameter("height", "h", "", GH_ParamAccess.item, 500);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("val", "v", "", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            bool toggle = false;
            DA.GetData(0, ref toggle);
            if (!toggle) return;

            string filepath = string.Empty;
            DA.GetData(1, ref filepath);
            Plane plane = Plane.Unset;
            DA.GetData(2, ref plane);
            double width = 0, height = 0;
            DA.GetData(3, ref width);
            DA.GetData(4, ref height);
            if (string.IsNullOrEmpty(filepath)) return;

            var rhinoDoc = RhinoDoc.ActiveDoc;
            // The target path always ends in .jpg; for example, C:\img\a.png becomes C:\img\a.jpg,
            // a JPEG copy written beside the source.
            string newFilename = Path.ChangeExtension(filepath, ".jpg");
            // The comparison ignores case, so a .JPG file skips conversion, while .jpeg or .png
            // files are re-encoded.
            if (!string.Equals(Path.GetExtension(filepath), ".jpg", StringComparison.OrdinalIgnoreCase))
            {
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(filepath))
                {
                    image.Save(newFilename, ImageFormat.Jpeg);
                }
            }

            // The arguments after the path ask for a frame that is not a mesh, has the given width
            // and height, is self-illuminated, and has its bitmap embedded in the document.
            rhinoDoc.Objects.AddPictureFrame(plane, newFilename, false, width, height, true, true);
        }

        protected override System.Drawing.Bitmap Icon => null;
        public override Guid ComponentGuid => new Guid("1d887ac1-c88a-4883-9e78-dfd92115d375");
    }
}
