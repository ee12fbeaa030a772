/*
 * Describes the plug-in assembly to Grasshopper: its name, the GUID that identifies it, and the
 * author details.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using Rhino.UI;
using Rhino.Geometry;
using System.Drawing;
using System.Reflection;

namespace PeltaLor
{
    public class PeltaLorInfo : GH_AssemblyInfo
    {
        public override string Name => "PeltaLor";
        public override Bitmap Icon => null;
        public override string Description => "";
        public override Guid Id => new Guid("88a54275-08a8-42fa-8f72-0e5615d3d218");
        public override string AuthorName => "Jane Doe";
        public override string AuthorContact => "jane.doe@mail.example";
        /// <summary>
        /// The version is read by reflection from the compiled assembly, so it follows the
        /// project's version setting.
        /// </summary>
        public override string AssemblyVersion => GetType().Assembly.GetName().Version.ToString();
    }
}
