/*
 * Declares the name, birth date, gender and tax id fields that IDriver and IInsured inherit.
 */
namespace CysaRio.Framework.Entities
{
    using CysaRio.Helpers;
    using System;

    public interface IPerson
    {
        string Title { get; set; }
        string FirstName { get; set; }
        string MiddleName { get; set; }
        string LastName { get; set; }
        string Suffix { get; set; }
        DateTime DateOfBirth { get; set; }
        string Gender { get; set; }
        string TaxId { get; set; }
        /// <summary>
        /// Age returns a TimeSpan, not a count of years, and its date argument may be left out.
        /// </summary>
        TimeSpan Age(DateTime? atDay = null);
    }
}
