/*
 * Publishes the toolkit's document-wide settings as Grasshopper outputs and takes no inputs. Each
 * value is read from the active Rhino document's string table under a fixed key, so whatever
 * writes those keys and this component must agree on their exact spelling. Every output is text,
 * even numbers such as months, hours and mesh sizes, so downstream components must parse them.
 * Output positions come from the order of registration and are matched by index in SolveInstance,
 * so both lists have to change together.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Geometry;
using System;

namespace PeltaLor
{
    /// <summary>
    /// Read-only view of the stored settings: nothing is written back to the document.
    /// </summary>
    public class Comp_Content : GH_Component
    {
        public Comp_Content() : base("ContentList", "ContentList", "", "IxvirenLBTPro", "Utility") { }

        /// <summary>
        /// With no inputs the component never waits on upstream data and reads the document
        /// whenever the solution recomputes.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager) { }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Registration order defines output indices 0 to 21, so inserting a parameter here
            // shifts every later index used in SolveInstance.
            pManager.AddTextParameter("workdir", "workdir", "Working directory", GH_ParamAccess.item);
            pManager.AddTextParameter("epwpath", "epwpath", "EPW file path", GH_ParamAccess.item);
            pManager.AddTextParameter("ddypath", "ddypath", "DDY file path", GH_ParamAccess.item);
            pManager.AddTextParameter("statpath", "statpath", "STAT file path", GH_ParamAccess.item);
            pManager.AddTextParameter("north", "north", "North direction", GH_ParamAccess.item);
            pManager.AddTextParameter("startmon", "startmon", "Start month", GH_ParamAccess.item);
            pManager.AddTextParameter("endmon", "endmon", "End month", GH_ParamAccess.item);
            pManager.AddTextParameter("startday", "startday", "Start day", GH_ParamAccess.item);
            pManager.AddTextParameter("endday", "endday", "End day", GH_ParamAccess.item);
            pManager.AddTextParameter("starthour", "starthour", "Start hour", GH_ParamAccess.item);
            pManager.AddTextParameter("endhour", "endhour", "End hour", GH_ParamAccess.item);
            // The wind vector is split into three text outputs, one per axis, rather than passed
            // as a single vector.
            pManager.AddTextParameter("windvector_x", "windvector_x", "Wind vector X component", GH_ParamAccess.item);
            pManager.AddTextParameter("windvector_y", "windvector_y", "Wind vector Y component", GH_ParamAccess.item);
            pManager.AddTextParameter("windvector_z", "windvector_z", "Wind vector Z component", GH_ParamAccess.item);
            pManager.AddTextParameter("windward", "windward", "Windward parameter", GH_ParamAccess.item);
            pManager.AddTextParameter("leeward", "leeward", "Leeward parameter", GH_ParamAccess.item);
            pManager.AddTextParameter("sides", "sides", "Sides parameter", GH_ParamAccess.item);
            pManager.AddTextParameter("height", "height", "Height parameter", GH_ParamAccess.item);
            pManager.AddTextParameter("meshsize_meshing", "meshsize_meshing", "Mesh size for meshing", GH_ParamAccess.item);
            pManager.AddTextParameter("meshsize_probe", "meshsize_probe", "Mesh size for probe", GH_ParamAccess.item);
            pManager.AddTextParameter("height_sample", "height_sample", "Sample height", GH_ParamAccess.item);
            pManager.AddTextParameter("cpunumber", "cpunumber", "CPU number", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Reads from whichever document is active at solve time, so switching documents
            // changes the outputs on the next recompute.
            var rhinoDoc = RhinoDoc.ActiveDoc;
            // Each index must match the registration above; for example, index 4 pairs the north
            // output with the key ending in North.
            DA.SetData(0, rhinoDoc.Strings.GetValue("IxvirenLBTPro_WorkingDir"));
            DA.SetData(1, rhinoDoc.Strings.GetValue("IxvirenLBTPro_EpwPath"));
            DA.SetData(2, rhinoDoc.Strings.GetValue("IxvirenLBTPro_DdyPath"));
            DA.SetData(3, rhinoDoc.Strings.GetValue("IxvirenLBTPro_StatPath"));
            DA.SetData(4, rhinoDoc.Strings.GetValue("IxvirenLBTPro_North"));
            DA.SetData(5, rhinoDoc.Strings.GetValue("IxvirenLBTPro_StartMon"));
            DA.SetData(6, rhinoDoc.Strings.GetValue("IxvirenLBTPro_EndMon"));
            DA.SetData(7, rhinoDoc.Strings.GetValue("IxvirenLBTPro_StartDay"));
            DA.SetData(8, rhinoDoc.Strings.GetValue("IxvirenLBTPro_EndDay"));
            DA.SetData(9, rhinoDoc.Strings.GetValue("IxvirenLBTPro_StartHour"));
            DA.SetData(10, rhinoDoc.Strings.GetValue("IxvirenLBTPro_EndHour"));
            DA.SetData(11, rhinoDoc.Strings.GetValue("IxvirenLBTPro_WindVector_X"));
            DA.SetData(12, rhinoDoc.Strings.GetValue("IxvirenLBTPro_WindVector_Y"));
            DA.SetData(13, rhinoDoc.Strings.GetValue("IxvirenLBTPro_WindVector_Z"));
            DA.SetData(14, rhinoDoc.Strings.GetValue("IxvirenLBTPro_Windward"));
            DA.SetData(15, rhinoDoc.Strings.GetValue("IxvirenLBTPro_Leeward"));
            DA.SetData(16, rhinoDoc.Strings.GetValue("IxvirenLBTPro_Sides"));
            DA.SetData(17, rhinoDoc.Strings.GetValue("IxvirenLBTPro_Height"));
            // Key names differ in wording from the output names; for example, meshsize_meshing
            // reads the key ending in MeshSizeOfMeshing.
            DA.SetData(18, rhinoDoc.Strings.GetValue("IxvirenLBTPro_MeshSizeOfMeshing"));
            DA.SetData(19, rhinoDoc.Strings.GetValue("IxvirenLBTPro_MeshSizeOfProbe"));
            DA.SetData(20, rhinoDoc.Strings.GetValue("IxvirenLBTPro_HeightofSample"));
            DA.SetData(21, rhinoDoc.Strings.GetValue("IxvirenLBTPro_CpuNumber"));
        }

        protected override System.Drawing.Bitmap Icon => null;
        /// <summary>
        /// Grasshopper identifies the component by this GUID in saved definitions, so it must stay
        /// unchanged and distinct from the other components' GUIDs, which differ from it in only a
        /// few characters.
        /// </summary>
        public override Guid ComponentGuid => new Guid("9d887ac2-c88a-4883-9e78-dfd92115d375");
    }
}
