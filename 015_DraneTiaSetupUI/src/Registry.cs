using System;
using System.Linq;
using Microsoft.Win32;

namespace DraneTiaSetupUI
{
    /// <summary>
    /// The local machine registry in its 64-bit view, where the Windows Installer keeps its keys.
    /// </summary>
    public sealed class Registry : IRegistry
    {
        public IRegistryKey OpenLocalMachineSubkey(string name)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            {
                var key = baseKey.OpenSubKey(name);
                return key == null ? null : new Key(key);
            }
        }

        /// <summary>
        /// The packed form the installer uses under UpgradeCodes: the first three groups reversed, the
        /// last eight bytes with their two hex digits swapped, e.g. {D8F8B34F-A65C-4B2B-A01A-309B32EFCF4C}
        /// gives F43B8F8DC56AB2B40AA103B923FEFCC4.
        /// </summary>
        public static string ConvertToRegistryFormat(Guid guid)
        {
            string hex = guid.ToString("N").ToUpperInvariant();
            return Reverse(hex.Substring(0, 8)) + Reverse(hex.Substring(8, 4)) + Reverse(hex.Substring(12, 4)) +
                string.Concat(Enumerable.Range(0, 8).Select(i => Reverse(hex.Substring(16 + i * 2, 2))));
        }

        /// <summary>
        /// Unpacks a product code in the installer's registry form; the swaps undo themselves.
        /// </summary>
        public static Guid ConvertFromRegistryFormat(string packed)
        {
            if (packed == null) throw new ArgumentNullException("packed");
            return new Guid(ConvertToRegistryFormat(new Guid(packed)));
        }

        private static string Reverse(string text)
        {
            var chars = text.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        private sealed class Key : IRegistryKey
        {
            private readonly RegistryKey _key;

            public Key(RegistryKey key)
            {
                _key = key;
            }

            public string Name => _key.Name.Substring(_key.Name.LastIndexOf('\\') + 1);

            public object GetValue(string name) => _key.GetValue(name);

            public string[] GetValueNames() => _key.GetValueNames();

            public string[] GetSubkeyNames() => _key.GetSubKeyNames();

            public IRegistryKey OpenSubkey(string name)
            {
                var key = _key.OpenSubKey(name);
                return key == null ? null : new Key(key);
            }
        }
    }
}
