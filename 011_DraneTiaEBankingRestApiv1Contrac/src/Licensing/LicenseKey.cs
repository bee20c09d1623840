/*
 * A license key identified by a tenant id and an app id, serializable through data contracts.
 */
using System;
using System.Runtime.Serialization;

namespace DraneTia.EBanking.RestApi.v1.Contracts.Licensing;

[Serializable]
[DataContract]
public class LicenseKey
{
    /// <summary>
    /// Code is an obsolete alias that reads and writes TenantId.
    /// </summary>
    [DataMember]
    [Obsolete("Use TenantId instead.")]
    public virtual string Code
    {
        get => TenantId;
        set => TenantId = value;
    }

    [DataMember]
    public virtual string TenantId { get; set; }

    [DataMember]
    public virtual string AppId { get; set; }

    public override bool Equals(object obj)
    {
        if (obj is not LicenseKey key)
        {
            return base.Equals(obj);
        }

        // Equality compares both ids with ordinal, case-sensitive string equality.
        return AppId == key.AppId && TenantId == key.TenantId;
    }

    public override int GetHashCode()
    {
        // Hashing ignores case while Equals does not, so ids that differ only in case are unequal
        // but hash alike.
        return (AppId == null ? 0 : AppId.GetHashCode(StringComparison.OrdinalIgnoreCase)) ^
               (TenantId == null ? 0 : TenantId.GetHashCode(StringComparison.OrdinalIgnoreCase));
    }
}
