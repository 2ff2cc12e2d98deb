using System;
using System.Reflection;
using System.Security.Permissions;

//
// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
//

[assembly: AssemblyProduct(CommonAssemblyInfo.Product)]
[assembly: AssemblyCompany(CommonAssemblyInfo.Company)]
[assembly: AssemblyCopyright(CommonAssemblyInfo.Copyright)]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: AssemblyVersion(CommonAssemblyInfo.Version)]
[assembly: AssemblyFileVersion(CommonAssemblyInfo.FileVersion)]

internal static class CommonAssemblyInfo
{
    internal const string Company = "Brimeto Inc.";
    internal const string Product = "Brimeto Precision SDK";
    internal const string Copyright = "Copyright (c) 2023, Brimeto Inc.";

    internal const string Version = "2023.1.26696.79";
    internal const string FileVersion = "2023.1.26696.79";
}
