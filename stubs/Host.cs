/*
 * Stand-in for Grasshopper's part as host, and the program's start: loads a plug-in (.gha), fills
 * the Rhino document's string table from a text file, and solves one of the plug-in's components.
 *   Grasshopper.exe <plug-in .gha> <document file> [<component name> [<input>=<value> ...]]
 */
using Grasshopper.Kernel;
using Rhino;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Grasshopper
{
    public static class Host
    {
        public static (GH_AssemblyInfo Info, GH_Component[] Components) Load(string path)
        {
            var types = Assembly.LoadFrom(path).GetTypes().Where(t => !t.IsAbstract).ToArray();
            T[] Create<T>() => types.Where(typeof(T).IsAssignableFrom).Select(t => (T)Activator.CreateInstance(t)).ToArray();
            return (Create<GH_AssemblyInfo>().Single(), Create<GH_Component>());
        }

        /// <summary>Makes a new active document whose string table holds the file's key=value lines in order.</summary>
        public static void OpenDocument(string path)
        {
            RhinoDoc.ActiveDoc = new RhinoDoc();
            foreach (var pair in File.ReadLines(path).Select(line => line.Split(new[] { '=' }, 2)))
                RhinoDoc.ActiveDoc.Strings.SetString(pair[0], pair[1]);
        }

        public static void Main(string[] args)
        {
            var (info, components) = Load(args[0]);
            Console.WriteLine($"{info.Name} {info.Id} version {info.AssemblyVersion} by {info.AuthorName} <{info.AuthorContact}>");
            foreach (var c in components)
                Console.WriteLine($"  {c.Name}: {c.Category} > {c.SubCategory} {c.ComponentGuid}");
            OpenDocument(args[1]);
            if (args.Length < 3) return;

            var component = components.Single(c => c.Name == args[2]);
            var outputs = component.Solve(args.Skip(3).ToArray());
            for (var i = 0; i < outputs.Length; i++)
            {
                var items = outputs[i] as IList ?? new[] { outputs[i] ?? "unset" };
                foreach (var item in items)
                    Console.WriteLine($"{component.Output[i].Name}: {item}");
            }
            foreach (var f in RhinoDoc.ActiveDoc.Objects.PictureFrames)
                Console.WriteLine($"picture frame {f.Id}: {f.Path} on plane at {f.Plane.Origin}, {f.Width} x {f.Height}, mesh {f.AsMesh}, self-illuminated {f.SelfIllumination}, bitmap embedded {f.EmbedBitmap}");
        }
    }
}
