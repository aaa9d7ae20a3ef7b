using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Keystroke.Util.Concatenator.Properties
{
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
  [DebuggerNonUserCode]
  internal class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (resourceMan == null)
          resourceMan = new ResourceManager("Keystroke.Util.Concatenator.Properties.Resources", typeof(Resources).Assembly);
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
    internal static string LookupConfirmText() => ResourceManager.GetString(GetStringById(862), resourceCulture);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string LookupCommandCaption() => ResourceManager.GetString(GetStringById(886), resourceCulture);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string LookupCommandName() => ResourceManager.GetString(GetStringById(906), resourceCulture);

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetStringById(int id) => ResourceStrings.StringTable.GetString(id);
  }
}
