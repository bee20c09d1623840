/*
 * One patch operation row: the operation name, the target path and the value, all as strings.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts
{
    public class PatchUpdateRow
    {
        public virtual string Op { get; set; }
        public virtual string Path { get; set; }
        public virtual string Value { get; set; }
    }
}
