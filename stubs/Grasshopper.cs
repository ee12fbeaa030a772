/*
 * Stand-in for Grasshopper, Rhino's visual programming host: the base classes that a plug-in
 * derives from and the data access handed to a component when it is solved.
 */
using Rhino.Geometry;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace Grasshopper.Kernel
{
    public abstract class GH_AssemblyInfo
    {
        public abstract string Name { get; }
        public abstract Bitmap Icon { get; }
        public abstract string Description { get; }
        public abstract Guid Id { get; }
        public abstract string AuthorName { get; }
        public abstract string AuthorContact { get; }
        public abstract string AssemblyVersion { get; }
    }

    public enum GH_ParamAccess { item, list }

    public class GH_ParamManager : List<(string Name, GH_ParamAccess Access, object Default)>
    {
        public void AddTextParameter(string name, string nickname, string description, GH_ParamAccess access) => Add((name, access, null));
    }

    public class GH_InputParamManager : GH_ParamManager
    {
        public void AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access) => Add((name, access, null));
        public void AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access, bool @default) => Add((name, access, @default));
        public void AddIntegerParameter(string name, string nickname, string description, GH_ParamAccess access) => Add((name, access, null));
        public void AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access, double @default) => Add((name, access, @default));
        public void AddPlaneParameter(string name, string nickname, string description, GH_ParamAccess access) => Add((name, access, null));
    }

    public class GH_OutputParamManager : GH_ParamManager { }

    public interface IGH_DataAccess
    {
        bool GetData<T>(int index, ref T destination);
        bool SetData(int index, object data);
    }

    public abstract class GH_Component
    {
        public string Name { get; }
        public string Category { get; }
        public string SubCategory { get; }
        public GH_InputParamManager Input { get; } = new GH_InputParamManager();
        public GH_OutputParamManager Output { get; } = new GH_OutputParamManager();

        /// <summary>
        /// Unlike Grasshopper, which keeps the nickname and description as the component's NickName
        /// and Description, this stub drops both, and its parameter managers likewise drop the
        /// nickname and description of each parameter. So the plug-in's nicknames and descriptions
        /// cannot be checked through this stub.
        /// </summary>
        protected GH_Component(string name, string nickname, string description, string category, string subcategory)
        {
            Name = name;
            Category = category;
            SubCategory = subcategory;
            RegisterInputParams(Input);
            RegisterOutputParams(Output);
        }

        protected abstract void RegisterInputParams(GH_InputParamManager pManager);
        protected abstract void RegisterOutputParams(GH_OutputParamManager pManager);
        protected abstract void SolveInstance(IGH_DataAccess DA);
        protected virtual Bitmap Icon => null;
        public abstract Guid ComponentGuid { get; }

        /// <summary>
        /// Solves once with the inputs given as name=value text and returns the outputs by index:
        /// null where unset, a list for a list output.
        /// </summary>
        public object[] Solve(params string[] inputs)
        {
            var access = new DataAccess(this, inputs.Select(i => i.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]));
            SolveInstance(access);
            return access.Outputs;
        }

        private class DataAccess : IGH_DataAccess
        {
            private readonly GH_Component component;
            private readonly IDictionary<string, string> inputs;
            public readonly object[] Outputs;

            public DataAccess(GH_Component component, IDictionary<string, string> inputs)
            {
                this.component = component;
                this.inputs = inputs;
                Outputs = new object[component.Output.Count];
            }

            public bool GetData<T>(int index, ref T destination)
            {
                var param = component.Input[index];
                var value = inputs.TryGetValue(param.Name, out var text) ? text : param.Default;
                if (value == null) return false;
                if (typeof(T) != typeof(Plane))
                {
                    destination = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
                    return true;
                }
                var xyz = text.Split(',').Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToArray();
                destination = (T)(object)new Plane(new Point3d(xyz[0], xyz[1], xyz[2]));
                return true;
            }

            public bool SetData(int index, object data)
            {
                Outputs[index] = data != null && component.Output[index].Access == GH_ParamAccess.list ? new ArrayList { data } : data;
                return true;
            }
        }
    }
}

namespace Grasshopper.Kernel.Types
{
    /// <summary>Present only so that the plug-in's using lines resolve.</summary>
    public class GH_String { }
}
