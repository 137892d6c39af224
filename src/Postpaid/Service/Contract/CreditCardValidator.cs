/*
 * Checks credit card input before a create, update or delete by adding error events to a
 * caller-supplied GTAEventList and throwing GTABusinessException when the list holds any error.
 * Create and update both check first and last name; delete adds no checks and throws only if
 * errors were already in the list.
 */
using GTA.Core.Service.Contract;

namespace GTA.Postpaid.Service.Contract
{
	public class CreditCardValidator
	{
		private const string ErrorTypeFirstname = "1000";
		private const string ErrorTypeLastname = "1000";
		
		/// <summary>
		/// Null, empty or whitespace-only names get the empty error; otherwise a name over 20
		/// characters gets the length error, so at most one event is added per call, tagged with
		/// reference firstname.
		/// </summary>
		public static void ValidateFirstName(string firstName, GTAEventList eventList)
		{
			//Required
			//Max 20
			if (string.IsNullOrWhiteSpace(firstName))
			{
				eventList.CreateErrorEvent(ErrorTypeFirstname, "First Name can not be empty.", "firstname");
			}
			else if (firstName.Length > 20)
			{
				eventList.CreateErrorEvent(ErrorTypeFirstname, "First Name can not be more than 20 charaters.", "firstname");
			}
		}
		
		public static void ValidateLastName(string lastName, GTAEventList eventList)
		{
			//Required
			//Max 20
			if (string.IsNullOrWhiteSpace(lastName))
			{
				eventList.CreateErrorEvent(ErrorTypeLastname, "Last Name can not be empty.", "lastname");
			}
			else if (lastName.Length > 20)
			{
				eventList.CreateErrorEvent(ErrorTypeLastname, "Last Name can not be more than 20 charaters.", "lastname");
			}
		}

		public static void ValidateCreate(int accountId, string firstName, string lastName, string address, string city, string stateCode, string postalCode, string country, 
		                                  string description, CardType cardType, string cardNumber, int expiresYYYY, int expiresMM, string cvv, GTAEventList eventList)
		{
			ValidateFirstName(firstName, eventList);
			ValidateLastName(lastName, eventList);
			
			// Errors counts every error in the list, including ones the caller added before this
			// call, so earlier errors also cause the throw.
			if (eventList.Errors > 0)
			{
				throw new GTABusinessException();
			}
		}

		public static void ValidateUpdate(int id, long profileId, string firstName, string lastName, string company, string address, string city, string stateCode, string postalCode, string country, 
		                                  string description, CardType cardType, string cardNumber, int expiresYYYY, int expiresMM, string cvv, GTAEventList eventList)
		{
			ValidateFirstName(firstName, eventList);
			ValidateLastName(lastName, eventList);
			
			if (eventList.Errors > 0)
			{
				throw new GTABusinessException();
			}
		}
				
		public static void ValidateDelete(int id, long profileId, GTAEventList eventList)
		{
			if (eventList.Errors > 0)
			{
				throw new GTABusinessException();
			}
		}
	}
}
