using CysaRio.Framework.Entities;
using System;

namespace CysaRio.CoreLogic.Entities
{
	/// <summary>
	/// Entity class that matches the list question table.
	/// </summary>
	public class ListQuestion : IQuestion
	{
        /// <summary>
        /// Gets or sets the question list id.
        /// </summary>
        /// <value>The question list id.</value> 
        public int QuestionListId { get; set; }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value> 
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the question.
        /// </summary>
        /// <value>The question.</value> 
        public string Question { get; set; }

        /// <summary>
        /// Gets or sets if the question should be asked during producer onboarding.
        /// </summary>
        /// <value><c>true</c> if this instance is producer; otherwise, <c>false</c>.</value> 
        public bool IsProducer { get; set; }

        /// <summary>
        /// Gets or sets the date added.
        /// </summary>
        /// <value>The date added.</value> 
        public DateTime DateAdded { get; set; }

        /// <summary>
        /// Gets or sets the last modified.
        /// </summary>
        /// <value>The last modified.</value> 
        public DateTime LastModified { get; set; }

        /// <summary>
        /// Gets or sets the program id.
        /// </summary>
        /// <value>The program id.</value> 
        public int ProgramId { get; set; }

        /// <summary>
        /// Gets or sets if the question requires a comment.
        /// </summary>
        /// <value><c>true</c> if [require comment]; otherwise, <c>false</c>.</value> 
        public bool RequiresComment { get; set; }

        /// <summary>
        /// Gets or sets which answer the comment should be displayed. True = Yes, False = No. 
        /// </summary>
        /// <value><c>true</c> if [comment on]; otherwise, <c>false</c>.</value>
        public bool CommentOn { get; set; }

        /// <summary>
        /// Gets or sets if the answer should be validated.
        /// </summary>
        /// <value><c>true</c> if [requires valid]; otherwise, <c>false</c>.</value>
        public bool RequiresValidation { get; set; }

        /// <summary>
        /// Gets or sets which answer should be validated. True = Yes, False = No
        /// </summary>
        /// <value><c>true</c> if [valid on]; otherwise, <c>false</c>.</value>
        public bool ValidateOn { get; set; }

		/// <summary>
		/// Gets or sets the answer chosen by the applicant.
		/// </summary>
		/// <value><c>true</c> if the applicant checked yes; otherwise, <c>false</c> for no.</value>
		public bool Answer { get; set; }

		/// <summary>
		/// Gets or sets the question number.
		/// </summary>
		/// <value>The question number.</value>
		public int QuestionNumber { get; set; }
	}
}
