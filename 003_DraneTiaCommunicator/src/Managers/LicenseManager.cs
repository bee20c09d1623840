namespace DraneTia.Communicator.Managers
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using DraneTia.Communicator.Requests;

    /// <summary>
    /// Provides access to DraneTia license information.
    /// </summary>
    public static class LicenseManager
    {
        /// <summary>
        /// Gets whether the given DraneTia module is licensed.
        /// </summary>
        /// <param name="module">The module to check, e.g. "@AVSYSTEM.LIC$AVFSC". </param>
        /// <returns>true if the module is active; otherwise false</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "Change would cause a bahavior change.")]
        public static bool GetMod(string module)
        {
            if (module == null)
            {
                throw new System.ArgumentNullException("module");
            }

            bool modActive = false;
            // Names are lower-cased so that names differing only in case share one cache entry and
            // one request. For example, "ABC" and "abc" both map to "abc".
            module = module.ToLowerInvariant();

            // If we already know whether the module is active...
            if (!_modules.TryGetValue(module, out modActive))
            {
                // Check the module
                LicenseRequest request = RequestFactory.Instance.CreateRequest<LicenseRequest, LicenseResponse>();

                request.Modules.Add(module);

                LicenseResponse response = request.Execute();

                // The answer is read under the lower-cased name that was sent in the request.
                modActive = response.Modules[module];

                // False results are cached as well as true ones, for the lifetime of the
                // AppDomain. A licence change is only seen after a restart.
                _modules[module] = modActive;
            }

            return modActive;
        }

        /// <summary>
        /// Gets the expiration date, if any, of the current DraneTia license.
        /// </summary>
        public static string ExpDate
        {
            get
            {
                // The first read of any of the five properties loads all of them with one request.
                if (_propertiesLoaded == false)
                {
                    LoadProperties();
                }

                return _expDate;
            }
        }

        /// <summary>
        /// Gets the contact version, if any, of the current DraneTia license.
        /// </summary>
        public static string ContactVersion
        {
            get
            {
                if (_propertiesLoaded == false)
                {
                    LoadProperties();
                }

                return _contactVersion;
            }
        }

        /// <summary>
        /// Gets the license name, if any, of the current DraneTia license.
        /// </summary>
        public static string LicenseName
        {
            get
            {
                if (_propertiesLoaded == false)
                {
                    LoadProperties();
                }

                return _licenseName;
            }
        }

        /// <summary>
        /// Gets the reporting license name, if any, of the current DraneTia license.
        /// </summary>
        public static string ReportingLicenseName
        {
            get
            {
                if (_propertiesLoaded == false)
                {
                    LoadProperties();
                }

                return _reportingLicenseName;
            }
        }

        /// <summary>
        /// Gets the serial number, if any, of the current DraneTia license.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Nr")]
        public static string SerialNr
        {
            get
            {
                if (_propertiesLoaded == false)
                {
                    LoadProperties();
                }

                return _serialNr;
            }
        }

        #region Implementation

        /// <summary>
        /// Cache of module results, keyed by lower-cased module name.
        /// </summary>
        private static Dictionary<string, bool> _modules = new Dictionary<string, bool>();

        private static string _expDate;
        private static string _contactVersion;
        private static string _licenseName;
        private static string _reportingLicenseName;
        private static string _serialNr;

        private static bool _propertiesLoaded;

        /// <summary>
        /// One request with GetProperties set fills every licence property field.
        /// </summary>
        private static void LoadProperties()
        {
            LicenseRequest request = RequestFactory.Instance.CreateRequest<LicenseRequest, LicenseResponse>();

            request.GetProperties = true;

            var response = request.Execute();

            // The flag is set only after Execute returns, so a failed request leaves it false and
            // the next read tries again.
            _propertiesLoaded = true;

            _contactVersion = response.ContactVersion;
            _expDate = response.ExpDate;
            _licenseName = response.LicenseName;
            _reportingLicenseName = response.ReportingLicenseName;
            _serialNr = response.SerialNr;
        }

        #endregion
    }
}
