/*
 * Returns the key stored at a given position in the active Rhino document's string table. Keys can
 * be listed by stepping the index and then passed to the value lookup component.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Geometry;
using System;


namespace PeltaLor
{
    public class Comp_KeyByIndex : GH_Component
    {
        public Comp_KeyByIndex() : base("Key By Index", "Key By Index", "", "IxvirenLBTPro", "Utility") { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("toggle", "t", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("index", "i", "", GH_ParamAccess.item);

        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Declared as a list output, but the method sets a single key, which gives a one-item
            // list.
            pManager.AddTextParameter("key", "k", "", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var rhinoDoc = RhinoDoc.ActiveDoc;
            bool toggle = false;
            var index = 0;
            // The toggle must be both present and true before the document is read.
            if (!DA.GetData(0, ref toggle)) return;
            if (!toggle) return;
            DA.GetData(1, ref index);
            
            string key = rhinoDoc.Strings.GetKey(index);
            DA.SetData(0, key);
        }

        protected override System.Drawing.Bitmap Icon => null;
        public override Guid ComponentGuid => new Guid("9d866ac1-c88a-4883-9e78-dfd92115d375");
    }
}
