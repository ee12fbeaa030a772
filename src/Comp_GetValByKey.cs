/*
 * Looks up one value in the active Rhino document's string table by the key given as input and
 * returns it as text, a general form of the fixed lookups done for the settings outputs.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Geometry;
using System;


namespace PeltaLor
{
    public class Comp_GetValByKey : GH_Component
    {
        public Comp_GetValByKey() : base("GetValueByKey", "GetValueByKey", "", "IxvirenLBTPro", "Utility") { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("key", "k", "", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("val", "v", "", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var rhinoDoc = RhinoDoc.ActiveDoc;
            var key = "";
            // Without a key the method stops before touching the document, and the output stays
            // empty.
            if (!DA.GetData(0, ref key)) return;
            string val = rhinoDoc.Strings.GetValue(key);
            DA.SetData(0, val);
        }

        protected override System.Drawing.Bitmap Icon => null;
        public override Guid ComponentGuid => new Guid("9d887ac1-c88a-4883-9e78-dfd92115d375");
    }

}
