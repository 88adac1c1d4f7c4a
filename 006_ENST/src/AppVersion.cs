using System;
using System.Reflection;

namespace ENST;

/// <summary>
/// Formats the assembly version with the build number, e.g. "Ver.1.2.0.0 (Build:57)".
/// </summary>
public class AppVersion : IAppVersion {
    public string GetAppVersionString() {
        string appVersionString = "";

        // The executing assembly is this library, so its version is reported rather than the
        // host's.
        System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
        AssemblyName name = assembly.GetName();
        String ver = name.Version.ToString();
        appVersionString = string.Format("Ver.{0} (Build:{1})", ver, Build.BuildNumber);

        return appVersionString;
    }
}
