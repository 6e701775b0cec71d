namespace CysaRio.Framework.Entities
{
    /// <summary>
    /// One access rule granted by an IRole. Nothing here reads its contents yet, so it declares no
    /// members.
    /// </summary>
    public interface IAccessRule
    {
    }
}
