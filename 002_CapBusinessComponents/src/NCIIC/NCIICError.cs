/*
 * Collects NCIIC check errors in a singly linked list of ErrorNode objects. ErrorList holds only
 * the head node, and AddError pushes each new node onto the front. Every lookup therefore walks
 * from the newest error to the oldest and returns the first match. Each ErrorNode carries one kind
 * flag, set by the constructor that built it, plus a message and code. Applicant errors also carry
 * the ID card number and name that GetError matches on.
 */
using System;

namespace Cap.Business.Components.NCIIC
{
	/// <summary>
	/// Summary description for NCIICError.
	/// </summary>
	public class ErrorList
	{

		#region Private Variables

		/// <summary>
		/// Head of the list, null when the list is empty; hasErrors tests only this reference.
		/// </summary>
		private ErrorNode ERROR;

		#endregion

		#region Constructor

		public ErrorList()
		{
		}

		#endregion

		#region Public Methods

		public void AddError(ErrorNode _Error)
		{
			// On an empty list the node becomes the head and keeps whatever Next it already had.
			if (ERROR == null)
			{
				ERROR = _Error;
			}
			else
			{
				// The new node goes in front of the current head, so a later node shadows an
				// earlier one with the same ID card and name.
				_Error.Next = ERROR;
				ERROR = _Error;
			}
		}


		public ErrorNode GetError(string _IDCardNumber, string _Name)
		{
			ErrorNode ERR = ERROR;

			while (ERR != null)
			{
				// Both fields must match exactly, with case-sensitive ordinal comparison. For
				// example, a node with IDCard "X1" and Name "A" is not found by ("X1", "a").
				if (ERR.IDCard == _IDCardNumber && ERR.Name == _Name)
					return ERR;
				else
					ERR = ERR.Next;
			}
			return null;
		}

		public ErrorNode getServiceError()
		{
			ErrorNode ERR = ERROR;

			while (ERR != null)
			{
				if (ERR.isServiceError)
					return ERR;
				else
					ERR = ERR.Next;
			}
			return null;
		}

		public ErrorNode getExceptionError()
		{
			ErrorNode ERR = ERROR;

			while (ERR != null)
			{
				if (ERR.isException)
					return ERR;
				else
					ERR = ERR.Next;
			}
			return null;
		}

		public bool hasErrors()
		{
			if (ERROR == null)
				return false;
			else
				return true;
		}

		public void ClearErrors()
		{
			// Only the head reference is dropped; the old nodes keep their Next links to each
			// other.
			ERROR = null;
		}

		public bool hasServiceError()
		{
			ErrorNode ERR = ERROR;

			while (ERR != null)
			{
				if (ERR.isServiceError)
					return true;
				else
					ERR = ERR.Next;
			}
			return false;
		}

		public bool hasApplicantError()
		{
			ErrorNode ERR = ERROR;

			while (ERR != null)
			{
				if (ERR.isApplicantError)
					return true;
				else
					ERR = ERR.Next;
			}
			return false;
		}

		public bool hasExceptionError()
		{
			ErrorNode ERR = ERROR;

			while (ERR != null)
			{
				if (ERR.isException)
					return true;
				else
					ERR = ERR.Next;
			}
			return false;
		}

		#endregion
	}

	public class ErrorNode 
	{
		#region Public Variables

		public bool isServiceError = false;
		public bool isApplicantError = false;
		public bool isException = false;

		public string ErrorMesssage = String.Empty;
		public string ErrorCode = String.Empty;
		public string IDCard = String.Empty;
		public string Name = String.Empty;

		/// <summary>
		/// Link to the next older node, set by AddError.
		/// </summary>
		public ErrorNode Next = null;

		#endregion

		#region Constructor
		
		public ErrorNode()
		{
			
		}

		/// <summary>
		/// The three overloads differ only by argument count. In each one the bool argument is not
		/// read, and the matching flag is set to true.
		/// </summary>
		public ErrorNode(bool isServiceError, string ErrorMsg, string ErrorCode)
		{
			this.isServiceError = true;
			this.ErrorMesssage = ErrorMsg;
			this.ErrorCode = ErrorCode;
		}

		public ErrorNode(bool isException, string ErrorMsg)
		{
			this.isException = true;
			this.ErrorMesssage = ErrorMsg;
		}

		public ErrorNode(bool isApplicantError, string ErrorMsg, string ErrorCode, string IDCard, string Name)
		{
			this.isApplicantError = true;
			this.ErrorMesssage = ErrorMsg;
			this.ErrorCode = ErrorCode;
			this.IDCard = IDCard;
			this.Name = Name;
		}

		#endregion
	}
}
