/*
 * Supplies the four language codes in a fixed order and builds a language folder path under an
 * install root.
 */
namespace DraneTiaSetupUI
{
  using System;
  using System.Collections.Generic;
  using System.IO;

  internal static class LanguageInfo
  {
    private static string[] _languages = new string[] { "nl", "de", "uk", "fr" };

    public static IEnumerable<string> Languages
    {
      get { return _languages; }
    }

    /// <summary>
    /// Both arguments are checked for null before combining; for example, root X and "de" give X\de
    /// through Path.Combine on Windows.
    /// </summary>
    public static string GetLanguagePath(string installRoot, string language)
    {
      if (installRoot == null) throw new ArgumentNullException(nameof(installRoot));
      if (language == null) throw new ArgumentNullException(nameof(language));

      string path = Path.Combine(installRoot, language);

      return path;
    }
  }
}
