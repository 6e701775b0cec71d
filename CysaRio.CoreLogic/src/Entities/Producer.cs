using CysaRio.Framework.Entities;
using System;

namespace CysaRio.CoreLogic.Entities
{
	/// <summary>
	/// Entity class for producers
	/// </summary> 
	public class Producer : IProducer
	{
		/// <summary>
		/// Gets or sets the database generated producer id.
		/// </summary>
		/// <value>The producer id.</value> 
		public int ProducerId { get; set; }

		/// <summary>
		/// Gets or sets the agency id.
		/// </summary>
		/// <value>The agency id.</value>
		public int AgencyId { get; set; }

		/// <summary>
		/// Gets or sets the office id.
		/// </summary>
		/// <value>The office id.</value>
		public int OfficeId { get; set; }

		/// <summary>
		/// Gets or sets the authority profile id.
		/// </summary>
		/// <value>The authority profile id.</value>
		public int AuthorityProfileId { get; set; }

		/// <summary>
		/// Gets or sets the producer code.
		/// </summary>
		/// <value>The producer code.</value>
		public string ProducerCode { get; set; }

		/// <summary>
		/// Gets or sets the cell phone number.
		/// </summary>
		/// <value>The cell phone.</value>
		public string CellPhone { get; set; }

		/// <summary>
		/// Gets or sets the office phone number.
		/// </summary>
		/// <value>The office phone.</value>
		public string OfficePhone { get; set; }

		/// <summary>
		/// Gets or sets the email address.
		/// </summary>
		/// <value>The email.</value>
		public string Email { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
		public bool IsEnabled { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is deleted.
		/// </summary>
		/// <value><c>true</c> if this instance is deleted; otherwise, <c>false</c>.</value>
		public bool IsDeleted { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is the default producer.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is default producer; otherwise, <c>false</c>.
		/// </value>
		public bool IsDefaultProducer { get; set; }

		/// <summary>
		/// Gets or sets the login.
		/// </summary>
		/// <value>The login.</value>
		public string Login { get; set; }

		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		public string Password { get; set; }

		/// <summary>
		/// Gets or sets the date added.
		/// </summary>
		/// <value>The date added.</value>
		public DateTimeOffset DateAdded { get; set; }

		/// <summary>
		/// Gets or sets the last modified date time stamp.
		/// </summary>
		/// <value>The last modified.</value>
		public DateTimeOffset LastModified { get; set; }

		/// <summary>
		/// Gets or sets the display name.
		/// </summary>
		/// <value>The display name.</value>
		public string DisplayName { get; set; }

		/// <summary>
		/// Uuid is a plain string with no format check here. It is independent of ProducerId, so
		/// the two can be looked up separately. Password is also an ordinary settable property with
		/// nothing applied to it in this class.
		/// </summary>
		public string Uuid { get; set; }
	}
}
