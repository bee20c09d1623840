using System;
using System.Management;

namespace Galbemex.Core.v2.Utilities.Windows
{
    /// <summary>
    /// Queries information about this computer.
    /// </summary>
    public class Computer
    {
        /// <summary>
        /// Return true if this computer is part of a domain.
        /// You made need domain admin privileges.
        /// </summary>
        /// <param name="name">
        /// The domain name, or the workgroup name if not part of a domain.
        /// </param>
        public static bool PartOfDomain(out string name)
        {
            name = null;
            bool res = false;
            // The WMI path needs the machine name in quotes; the Get call loads the properties and
            // throws if the query fails.
            using (ManagementObject objMO = new ManagementObject(@"Win32_ComputerSystem.Name='" + Environment.MachineName + "'"))
            {
                objMO.Get();
                // If partOfDomain is missing, the method returns false and name stays null.
                if (objMO["partOfDomain"] != null)
                {
                    res = (bool)objMO["partOfDomain"];
                    if (res)
                    {
                        if (objMO["Domain"] != null) name = objMO["Domain"].ToString();
                    }
                    else
                    {
                        if (objMO["Workgroup"] != null) name = objMO["Workgroup"].ToString();
                    }
                }
            }
            return res;
        }

    }
}
