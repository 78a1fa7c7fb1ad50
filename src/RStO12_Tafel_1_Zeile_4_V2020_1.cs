using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
namespace Subassembly
{
    internal class RStO12_Tafel_1_Zeile_4_V2020_1
    {
        private static Object _subassemblyProxy;
        private static MethodInfo _DrawMethod;
        private static MethodInfo _GetLogicalNamesMethod;
        private static MethodInfo _GetInputParametersMethod;
        private static MethodInfo _GetOutputParametersMethod;
        /// <summary>
        /// Runs once per application domain, so every instance of this class shares one proxy
        /// object and one set of looked-up methods.
        /// </summary>
        static RStO12_Tafel_1_Zeile_4_V2020_1()
        {
            _subassemblyProxy = null;
            _DrawMethod = null;
            _GetLogicalNamesMethod = null;
            _GetInputParametersMethod = null;
            _GetOutputParametersMethod = null;

            // The proxy dll is kept beside this assembly, while the template is read from beside
            // the host executable. The two folders can differ.
            string curDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string proxyDll = Path.Combine(curDir, "3683cc6201574113a544417099f5ebbc_Proxy.dll");

            //Get template file for generating proxy file
            string templatePath = Path.GetDirectoryName(Application.ExecutablePath);
            string templateFile = Path.Combine(templatePath, "ProxyDllTemplate.tpl");


            //Check whether need to update proxy dll with template file
            bool needUpdate = false;

            if (!File.Exists(proxyDll))
            {
                needUpdate = true;
            }
            else if (File.Exists(templateFile))
            {
                // Rebuild only when the template was written after the proxy dll. A proxy at least
                // as new as the template is loaded as it is.
                if (File.GetLastWriteTime(proxyDll) < File.GetLastWriteTime(templateFile))
                {
                    needUpdate = true;
                }
            }
            else
            {
                // The proxy dll exists but the template is missing, so the existing proxy is
                // loaded as it is.
            }

            if (needUpdate)
            {
                string proxyTemplateString = File.ReadAllText(templateFile);
                // These placeholder tokens must match the template text exactly. The class name
                // here must also match the type name looked up in InitializeMethods.
                proxyTemplateString = proxyTemplateString.Replace("%SubassemblyClassName_Proxy%", "RStO12_Tafel_1_Zeile_4_V2020_1");
                proxyTemplateString = proxyTemplateString.Replace("%XamlFileName_Proxy%", "3683cc6201574113a544417099f5ebbc");
                proxyTemplateString = proxyTemplateString.Replace("%Version_Proxy%", "13.0.1361.0");

                string[] referencedAssemblies = new string[]
                {
                    "System.Windows.Forms.dll",
                    "Microsoft.CSharp.dll",
                    "System.dll",
                };

                // If there is an existing proxy dll with older version but able to be loaded, delete the dll
                if (File.Exists(proxyDll))
                {
                    // Remove the old proxy so the compiler writes a fresh file at the same path.
                    File.Delete(proxyDll);
                }

                CompileCodes(proxyTemplateString, referencedAssemblies, proxyDll);
            }

            //Using LoadFrom method to avoid LoadContext error
            InitializeMethods(proxyDll);
        }

        private static void InitializeMethods(string dllFile)
        {
            try
            {
                var subassemblyProxyAssembly = System.Reflection.Assembly.LoadFrom(dllFile);

                // Passing true makes a missing type throw, which lands in the catch below and
                // is thrown on to the caller.
                var subassemblyProxyType = subassemblyProxyAssembly.GetType("Autodesk.SubassemblyComposer.CivilRuntime.RStO12_Tafel_1_Zeile_4_V2020_1", true);

                _DrawMethod = subassemblyProxyType.GetMethod("Draw");
                _GetLogicalNamesMethod = subassemblyProxyType.GetMethod("GetLogicalNames");
                _GetInputParametersMethod = subassemblyProxyType.GetMethod("GetInputParameters");
                _GetOutputParametersMethod = subassemblyProxyType.GetMethod("GetOutputParameters");

                // Created last, so the proxy instance is set only after all four method lookups
                // have run.
                _subassemblyProxy = Activator.CreateInstance(subassemblyProxyType);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Compile Source Code
        /// </summary>
        /// <param name="sourceCodes">Source codes</param>
        /// <param name="assembliesReferenced">LoadFrom and LoadFile needs the full path of dlls,
        /// while all other methods will use default directory</param>
        /// <param name="outputDLLPath">The path of output dll</param>
        private static void CompileCodes(string sourceCodes, string[] assembliesReferenced, string outputDLLPath)
        {
            // The third argument turns on debug information in the compiled proxy.
            System.CodeDom.Compiler.CompilerParameters cps = new System.CodeDom.Compiler.CompilerParameters(assembliesReferenced, outputDLLPath, true);
            cps.GenerateExecutable = false;
            using (var csc = new Microsoft.CSharp.CSharpCodeProvider())
            {
                var results = csc.CompileAssemblyFromSource(cps, new string[] { sourceCodes });
                if (results.Errors.HasErrors)
                {
                    // Thrown from inside the static constructor, this reaches callers as a
                    // TypeInitializationException.
                    throw new System.ApplicationException("Failed to compile assembly from source!" + results.Errors.ToString());
                }
            }
        }
        /// <summary>
        /// Each wrapper forwards to the proxy with no arguments and discards any return value.
        /// </summary>
        public void Draw()
        {
            _DrawMethod.Invoke(_subassemblyProxy, null);
        }
        public void GetLogicalNames()
        {
            _GetLogicalNamesMethod.Invoke(_subassemblyProxy, null);
        }
        public void GetOutputParameters()
        {
            _GetOutputParametersMethod.Invoke(_subassemblyProxy, null);
        }
        public void GetInputParameters()
        {
            _GetInputParametersMethod.Invoke(_subassemblyProxy, null);
        }
    }
}
