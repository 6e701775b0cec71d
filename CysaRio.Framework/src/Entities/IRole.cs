/*
 * Names a role with a description and its list of IAccessRule entries.
 */
namespace CysaRio.Framework.Entities
{
    using System.Collections.Generic;

    public interface IRole
    {
        string Name { get; set; }
        string Description { get; set; }
        List<IAccessRule> AccessRules { get; set; }
    }
}
