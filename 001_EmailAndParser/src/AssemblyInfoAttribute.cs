using System;
using System.IO;
using System.Reflection;

namespace EmailAndParser
{
    public class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str) : base() { }
    }

    internal class EmbeddedAssemblyResolver
    {
        static Assembly embeddedAssembly;

        /// <summary>
        /// Call before any type or resource of the embedded assembly is first needed.
        /// </summary>
        internal static void Register()
        {
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
        }

        static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string embeddedName = GetEmbeddedName(executingAssembly);
            // The prefix match serves these bytes for any version or culture requested. Other
            // names return null.
            if (args.Name.StartsWith(embeddedName))
            {
                // Loaded once: a second resolve gets the same assembly, not a second copy.
                if (embeddedAssembly != null)
                    return embeddedAssembly;
                Stream resourceStream = executingAssembly.GetManifestResourceStream(embeddedName);
                byte[] assemblyBytes = EmbeddedAssemblyReader.ReadAssemblyBytes(resourceStream);
                embeddedAssembly = Assembly.Load(assemblyBytes);
                return embeddedAssembly;
            }
            return null;
        }

        static string GetEmbeddedName(Assembly assembly)
        {
            string name = assembly.FullName;
            int commaIndex = name.IndexOf(',');
            if (commaIndex >= 0)
            {
                name = name.Substring(0, commaIndex);
            }

            // A full name of "Tool, Version=..." gives "ToolToolTool", the manifest resource name
            // of the embedded assembly.
            return name + name + name;
        }
        static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            Assembly result = null;
            
            if (embeddedAssembly == null)
            {
                var executingAssembly = Assembly.GetExecutingAssembly();
                string embeddedName = GetEmbeddedName(executingAssembly);
                // Unless a file of that name exists, this load goes through OnAssemblyResolve. The
                // result is cached for later lookups.
                embeddedAssembly = Assembly.Load(embeddedName);
            }

            if (embeddedAssembly != null)
            {
                foreach (var resourceName in embeddedAssembly.GetManifestResourceNames())
                {
                    // Exact, case-sensitive match; no match returns null.
                    if (resourceName == args.Name)
                    {
                        result = embeddedAssembly;
                        break;
                    }
                }
            }

            return result;
        }
    }
}
