/*
 * Holds the developer-mode flag read from the application settings, which the converters and
 * descriptors check to pick friendly or developer names. If the settings are not loaded yet, the
 * static constructor waits for SettingsLoaded, reads the flag once and unsubscribes.
 */
using System.Windows;
using System.Configuration;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
  internal static class Personalization
  {
    static Personalization()
    {
      if (Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties.Settings.Default.Properties == null ||
        !Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties.Settings.Default.Properties.IsSynchronized)
      {
        Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties.Settings.Default.SettingsLoaded +=
          new SettingsLoadedEventHandler(OnSettingsLoaded);
      }
      else
      {
        DeveloperMode = Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties.Settings.Default.DeveloperMode;
      }
    }

    private static void OnSettingsLoaded(object sender, SettingsLoadedEventArgs e)
    {
      DeveloperMode = Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties.Settings.Default.DeveloperMode;
      Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties.Settings.Default.SettingsLoaded -= OnSettingsLoaded;
    }

    /// <summary>
    /// Static field initializers run before the static constructor body, so this false holds only
    /// until the settings supply a value.
    /// </summary>
    public static bool DeveloperMode = false;
  }
}
