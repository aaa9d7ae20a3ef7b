using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace SessionHost
{
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
  [DebuggerNonUserCode]
  internal class Current
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Current()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (resourceMan == null)
          resourceMan = new ResourceManager("cNvKbXN70PDibmefcE.qrc8vMbxLGNSdsuoUR", typeof(Current).Assembly);
        return resourceMan;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static CultureInfo GetCulture() => resourceCulture;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCulture(CultureInfo value)
    {
      resourceCulture = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string LookupText862() => ResourceManager.GetString(GetStringById(862), resourceCulture);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string LookupCommandCaption() => ResourceManager.GetString(GetStringById(886), resourceCulture);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string LookupCommandName() => ResourceManager.GetString(GetStringById(906), resourceCulture);

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetStringById(int id) => (string) ResourceStrings.Resources2.OnDR5PpH4(id);
  }
}
