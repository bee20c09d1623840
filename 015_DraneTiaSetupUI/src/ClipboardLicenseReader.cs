/*
 * Parses license data that was pasted onto the clipboard as labeled text into a DraneTiaLicense.
 * Both public methods read the text through IClipboardHandler, choose the label language with
 * GetClipboardLanguage and count labels with Occurs. LicensesOnClipboard only reports how many
 * complete label sets appear. ReadLicenseFromClipboard accepts exactly one set, splits the text at
 * the labels in their fixed order and fills the license fields. The IFileSystem is only passed on
 * to each license it creates.
 */
using System;

namespace DraneTiaSetupUI
{
    public class ClipboardLicenseReader
    {
        /// <summary>
        /// Rows are the fields in the order they must appear in the text: name, serial, module
        /// data, check number, version, customer number and activation key. Columns hold the
        /// German, English and Dutch labels and are indexed by the language number from
        /// GetClipboardLanguage.
        /// </summary>
        private readonly string[,] _labels;
        private IClipboardHandler _clipboard;
        private readonly IFileSystem _fileSystem;

        public ClipboardLicenseReader(IClipboardHandler clipboard, IFileSystem fileSystem)
        {
            _labels = new string[7, 3];
            _labels[0, 0] = "Lizenzname:";
            _labels[1, 0] = "Seriennummer:";
            _labels[2, 0] = "Moduldaten:";
            _labels[3, 0] = "Prüfnummer:";
            _labels[4, 0] = "Version:";
            _labels[5, 0] = "Kundennummer:";
            _labels[6, 0] = "Aktivierungsschlüssel:";
            _labels[0, 1] = "License Name:";
            _labels[1, 1] = "Serial Number:";
            _labels[2, 1] = "Module Data:";
            _labels[3, 1] = "Check Number:";
            _labels[4, 1] = "Version:";
            _labels[5, 1] = "Customer Number:";
            _labels[6, 1] = "Activation Key:";
            _labels[0, 2] = "Licentienaam:";
            _labels[1, 2] = "Serienummer:";
            _labels[2, 2] = "Modulegegevens:";
            _labels[3, 2] = "Controlenummer:";
            _labels[4, 2] = "Versie:";
            _labels[5, 2] = "Klantnummer:";
            _labels[6, 2] = "Activeringssleutel:";
            _clipboard = clipboard ?? throw new ArgumentNullException("clipboard");
            _fileSystem = fileSystem ?? throw new ArgumentNullException("fileSystem");
        }

        /// <summary>
        /// Returns 0 when there is no text, no known language, or when the first five labels occur
        /// different numbers of times. For example, two pasted English licenses give 2 for each
        /// label and return 2. Customer number and activation key are not counted.
        /// </summary>
        public int LicensesOnClipboard()
        {
            if (_clipboard.ContainsText())
            {
                var clipboardText = _clipboard.ReadText();
                var n = GetClipboardLanguage(clipboardText);
                if (n == -1)
                    return 0;
                var occursLicenseName = Occurs(_labels[0, n], clipboardText);
                var occursSerial = Occurs(_labels[1, n], clipboardText);
                var occursModule = Occurs(_labels[2, n], clipboardText);
                var occursControl = Occurs(_labels[3, n], clipboardText);
                var occursVersion = Occurs(_labels[4, n], clipboardText);
                if (occursLicenseName == occursSerial && occursSerial == occursModule && occursModule == occursControl && occursControl == occursVersion)
                    return occursLicenseName;
                else
                    return 0;
            }
            else
                return 0;
        }

        /// <summary>
        /// Returns null when there is no text, no known language, or when the name, serial, module
        /// and check labels do not each occur exactly once.
        /// </summary>
        public DraneTiaLicense ReadLicenseFromClipboard()
        {
            DraneTiaLicense license = null;
            if (_clipboard.ContainsText())
            {
                var clipboardText = _clipboard.ReadText();
                var n = GetClipboardLanguage(clipboardText);
                if (n == -1)
                    return null;
                var occursLicenseName = Occurs(_labels[0, n], clipboardText);
                var occursSerial = Occurs(_labels[1, n], clipboardText);
                var occursModule = Occurs(_labels[2, n], clipboardText);
                var occursControl = Occurs(_labels[3, n], clipboardText);
                var occursCustomer = Occurs(_labels[5, n], clipboardText);
                var occursUnlock = Occurs(_labels[6, n], clipboardText);
                // Customer number and activation key are read only when both labels occur exactly
                // once. Otherwise only five fields are read and extraction stops at the version.
                var multipleActivations = occursCustomer == 1 && occursCustomer == occursUnlock;

                // CR LF pairs are replaced before single CR and LF, so each line break becomes
                // exactly one space. The extraction below expects a single separator before each
                // label.
                clipboardText = clipboardText.Replace("\r\n", " ");
                clipboardText = clipboardText.Replace("\r", " ");
                clipboardText = clipboardText.Replace("\n", " ");
                // An empty trim-character array makes TrimStart remove leading white space.
                clipboardText = clipboardText.TrimStart(new char[] { });

                if (occursLicenseName == 1 && occursLicenseName == occursSerial && occursSerial == occursModule && occursModule == occursControl)
                {
                    // This handles the case where the check-number label directly follows module
                    // data with no space. The module text between the two labels is measured
                    // without spaces, and if its length is not a multiple of 3, "- " is inserted
                    // before the label. For example, "ABCDE" glued to the label becomes "ABCDE-
                    // Check Number:", so the later cut one character before the label drops the
                    // inserted space and the module data reads "ABCDE-".
                    int i = clipboardText.IndexOf(_labels[3, n], StringComparison.Ordinal);
                    if (i > 0 && clipboardText.Substring(i - 1, 1) != " ")
                    {
                        var i2 = clipboardText.IndexOf(_labels[2, n], StringComparison.Ordinal);
                        var module = clipboardText.Substring(i2 + _labels[2, n].Length, i - (i2 + _labels[2, n].Length));
                        module = module.Replace(" ", "");
                        if (module.Length % 3 != 0)
                        {
                            clipboardText = clipboardText.Replace(_labels[3, n], "- " + _labels[3, n]);
                        }
                    }
                    var s = clipboardText;
                    var countData = multipleActivations ? 7 : 5;
                    var data = new string[countData];
                    // Each label is searched only in the remainder s after the previous label, so
                    // fields must appear in row order. A missing label leaves its field empty and
                    // s unchanged.
                    for (var i1 = 0; i1 < countData; i1++)
                    {
                        var text = "";
                        var j = s.IndexOf(_labels[i1, n], StringComparison.Ordinal);
                        var j2 = j + _labels[i1, n].Length;
                        if (j > -1)
                        {
                            s = s.Substring(j2).TrimStart(new char[] { });
                            // Every field except the last runs up to one character before the next
                            // label, which drops the space assumed there. If the next label is
                            // missing or starts the remainder, the field is empty.
                            if (i1 < countData - 1)
                            {
                                var j3 = s.IndexOf(_labels[i1 + 1, n], StringComparison.Ordinal);
                                if (j3 > 0)
                                    text = s.Substring(0, j3 - 1);
                            }
                            else
                            {
                                // The last field ends at the first blank, so anything after it is
                                // ignored. Without a blank, the whole remainder is taken.
                                var blank = s.IndexOf(@" ", StringComparison.Ordinal);
                                if (blank == -1)
                                {
                                    text = s;
                                }
                                else
                                {
                                    text = s.Substring(0, blank);
                                }
                            }
                        }
                        data[i1] = text;
                    }

                    // Fields are cut before trimming: serial to 10, check number to 11 and version
                    // to 9 characters. Module data loses all its spaces.
                    license = new DraneTiaLicense(_fileSystem)
                    {
                        LicenseName = data[0].Trim(),
                        SerialNumber = data[1].Substring(0, Math.Min(data[1].Length, 10)).Trim(),
                        ModuleString = data[2].Replace(" ", "").Trim(),
                        ControlNumber = data[3].Substring(0, Math.Min(data[3].Length, 11)).Trim(),
                        VersionNumber = data[4].Substring(0, Math.Min(data[4].Length, 9)).Trim(),


                    };
                    if (multipleActivations)
                    {
                        license.CustomerNumber = data[5].Trim();
                        // The activation key is cut to 36 characters, the exact length that
                        // IsCorrectLicense requires when activation data is present.
                        license.ActivationKey = data[6].Substring(0, Math.Min(data[6].Length, 36)).Trim();
                    }


                }
            }
            return license;
        }

        /// <summary>
        /// Determines up to which index in an array of labels a term is included in the clipboard data
        /// </summary>
        /// <param name="clipboardText"></param>
        /// <returns></returns>
        private int GetClipboardLanguage(string clipboardText)
        {
            // Languages are tried in column order, and the first one whose license-name and
            // check-number labels both appear wins. The method returns -1 when none matches.
            for (var i = 0; i <= 2; i++)
            {
                if (clipboardText.Contains(_labels[0, i]) && clipboardText.Contains(_labels[3, i]))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Counts non-overlapping ordinal matches from the length lost when every match is removed.
        /// For example, text holding "Version:" (8 characters) twice loses 16 characters, giving 2.
        /// </summary>
        internal static int Occurs(string Search, string Searched)
        {
            string CopyString = Searched;
            return ((CopyString.Length -
                  CopyString.Replace(Search, "").Length) / Search.Length);
        }
    }
}
