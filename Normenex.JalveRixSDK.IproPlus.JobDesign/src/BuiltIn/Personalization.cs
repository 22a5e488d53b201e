/*
 * Holds the developer-mode flag read from the application settings, which the converters and
 * descriptors check to pick friendly or developer names. The static constructor reads the flag at
 * once and also listens for SettingsLoaded, reading the flag again once and unsubscribing.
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
        DeveloperMode = Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties.Settings.Default.DeveloperMode;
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
