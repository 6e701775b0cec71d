/*
 * Describes a user: credentials, name, email, a producer, and string lists of roles and carriers.
 */
namespace CysaRio.Framework.Entities
{
    using System.Collections.Generic;

    public interface IUser
    {
        string Username { get; set; }
        string Password { get; set; }
        /// <summary>
        /// DiaplyName has only a getter, so it cannot be set through this interface.
        /// </summary>
        string DiaplyName { get; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string Email { get; set; }
        IProducer Producer { get; set; }
        List<string> Roles { get; set; }
        List<string> Carriers { get; set; }
    }
}
