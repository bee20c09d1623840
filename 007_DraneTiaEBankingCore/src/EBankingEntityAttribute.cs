using System;

using DraneTia.Data.Entities;


namespace DraneTia.EBanking.Core
{
    /// <summary>
    /// Marks a type as an e-banking entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class EBankingEntityAttribute : EntityAttribute
    {
    }
}
