// Plain stand-in for the CAD host program: it loads the subassembly dll whose path it is given,
// creates the subassembly class through reflection as the host does and calls its four methods in turn.
using System;
using System.Reflection;

class Host
{
    static void Main(string[] args)
    {
        Type subassemblyType = Assembly.LoadFrom(args[0]).GetType("Subassembly.RStO12_Tafel_1_Zeile_4_V2020_1", true);
        object subassembly = Activator.CreateInstance(subassemblyType, true);
        foreach (string method in new[] { "GetLogicalNames", "GetInputParameters", "GetOutputParameters", "Draw" })
        {
            subassemblyType.GetMethod(method).Invoke(subassembly, null);
        }
    }
}
