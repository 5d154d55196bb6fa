/*
 * Converts and validates 15- and 18-character identity numbers whose birth date sits at fixed
 * offsets. ConvertToNewCardNumber widens a 15-character number by inserting "19" before its
 * two-digit year and appending a check character from CheckCode, and ConvertToOldCardNumber
 * removes those again. The bool validators compare the embedded date with a given DateTime. They
 * turn old numbers into new ones first, and they run ValidateExaminationCode only when asked.
 * ValidateCardNumber and ValidateLicenceNumber return ProposalMessage values instead, and they
 * also compare the gender digit's parity with a gender letter.
 */
using System;
using Cap.Infrastructure.Entities.Enum;

namespace Cap.Business.Components.Common
{
    /// <summary>
    /// Has only static members, so no state is kept between calls.
    /// </summary>
    public sealed class IDCardRules
    {
        static public string ConvertToNewCardNumber (String oldCardNumber)
        {
            // Needs at least 15 characters, or Substring throws ArgumentOutOfRangeException.
            // Characters 0-5 are kept, "19" is inserted, then characters 6-14 follow, which gives
            // 6 + 2 + 9 = 17 characters before the check character is appended.
            string newCardNumber = oldCardNumber.Substring (0, 6);
            newCardNumber += "19";
            newCardNumber += oldCardNumber.Substring (6, 9);

            // CheckCode parses each of the 17 characters as a digit, so a non-digit in the input
            // raises FormatException here.
            newCardNumber += CheckCode (newCardNumber);

            return newCardNumber;
        }

        /// <summary>
        /// Reads only the first 17 characters, so the same method serves a 17-character body or a
        /// full 18-character number; anything shorter throws.
        /// </summary>
        static private string CheckCode (string cardNumber)
        {
            int weightedSum = 0;
            int[] weights = { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };
            string checkCharacters = "10X98765432";
            // Weighted sum of the first 17 digits, with the check character picked by sum mod 11.
            // For example, a sum of 255 gives 255 % 11 = 2, which selects 'X'.
            for (int i = 0; i < 17; i++)
            {
                weightedSum += int.Parse (cardNumber.Substring (i, 1)) * weights[i];
            }

            int iMod = weightedSum % 11;

            // Each parsed digit is 0 to 9, so the sum is non-negative and iMod lies in 0..10, one
            // index for each of the 11 characters in checkCharacters.
            return checkCharacters.Substring (iMod, 1);
        }

        static public string ConvertToOldCardNumber (string newCardNumber)
        {
            // Keeps characters 0-5 and 8-16, dropping the two century digits and the final check
            // character. An 18-character input gives 15 characters, and the input needs at least
            // 17.
            return newCardNumber.Substring (0, 6) + newCardNumber.Substring (8, 9);
        }

        /// <summary>
        /// Only the final character is compared with CheckCode over the first 17. Called directly,
        /// a null argument or a non-digit among the first 17 characters throws instead of returning
        /// false.
        /// </summary>
        static public bool ValidateExaminationCode (string cardNumber)
        {
            if(cardNumber.Length != 18)
                return false;

            // The check character is recomputed over the first 17 characters. The comparison is
            // case-sensitive, so 'x' does not equal 'X'.
            if(CheckCode(cardNumber).Equals(cardNumber.Substring(17, 1)))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Accepts only 15-character input and never tests the check character, since it passes
        /// false. Any other length returns false without converting.
        /// </summary>
        static public bool ValidateOldCardNumber (string cardNumber, DateTime dateOfBirth)
        {
            bool isValid = false;
            if (cardNumber.Length == 15)
            {
                // ConvertToNewCardNumber runs outside any try, so a non-digit in the 15 characters
                // throws from CheckCode rather than giving false. The date check then reads the
                // year as "19" plus the two original digits.
                isValid = ValidateNewCardNumber (ConvertToNewCardNumber (cardNumber), dateOfBirth, false);
            }

            return isValid;
        }

        static public bool ValidateOldCardNumber (string cardNumber, DateTime dateOfBirth, bool validateExaminationCode)
        {
            bool isValid = false;
            if (cardNumber.Length == 15)
            {
                isValid = ValidateNewCardNumber (ConvertToNewCardNumber (cardNumber), dateOfBirth, validateExaminationCode);
            }

            return isValid;
        }

        /// <summary>
        /// Passes false, so only the birth date is compared.
        /// </summary>
        static public bool ValidateNewCardNumber (string cardNumber, DateTime dateOfBirth)
        {
            bool isValid = false;
            if (cardNumber.Length == 18)
            {
                isValid = ValidateNewCardNumber (cardNumber, dateOfBirth, false);
            }

            return isValid;
        }

        static public bool ValidateNewCardNumber (string cardNumber, DateTime dateOfBirth, bool validateExaminationCode)
        {
            bool isValid = false;

            // Length is read before the try, so a null cardNumber throws NullReferenceException
            // instead of returning false.
            if (cardNumber.Length == 18)
            {
                try
                {
                    // Characters 6-9 hold the year, 10-11 the month and 12-13 the day. For
                    // example, "19850312" at offset 6 matches only a dateOfBirth of 12 March 1985,
                    // and a non-digit is caught below as false.
                    int year = int.Parse (cardNumber.Substring (6, 4));
                    int month = int.Parse (cardNumber.Substring (10, 2));
                    int day = int.Parse (cardNumber.Substring (12, 2));

                    if (year == dateOfBirth.Year && month == dateOfBirth.Month && day == dateOfBirth.Day)
                    {
                        isValid = true;
                    }

                    // The check character is tested only after the date matched, so a wrong date
                    // returns false without that test.
                    if (isValid & validateExaminationCode)
                    {
                        isValid = ValidateExaminationCode (cardNumber);
                    }
                }
                catch
                {
                    isValid = false;
                }
            }

            return isValid;
        }

        /// <summary>
        /// The birth-date fields are parsed, so non-digits give InvalidCardNumber, and must hold
        /// dateOfBirth, or the result is InvalidCardNumber. An even gender digit with "M", an odd
        /// one with "F", or any other Gender returns GenderMatch. Only the opposite pairings go on
        /// to GenuineCardNumber.
        /// </summary>
        static public ProposalMessage ValidateCardNumber (String cardNumber, DateTime dateOfBirth, String Gender, bool validateExaminationCode)
        {
            // Because these reads sit inside the try, a null cardNumber or Gender also ends as
            // InvalidCardNumber.
            try
            {
                int genderCode;
                int year;
                int month;
                int day;
                if (cardNumber.Length == 15)
                {
                    // For 15 characters the two-digit year is prefixed with "19", and the last
                    // character is the gender digit; year digits "85" become 1985.
                    year = int.Parse ("19" + cardNumber.Substring (6, 2));
                    month = int.Parse (cardNumber.Substring (8, 2));
                    day = int.Parse (cardNumber.Substring (10, 2));
                    genderCode = int.Parse (cardNumber.Substring (14, 1));
                }
                else if (cardNumber.Length == 18)
                {
                    year = int.Parse (cardNumber.Substring (6, 4));
                    month = int.Parse (cardNumber.Substring (10, 2));
                    day = int.Parse (cardNumber.Substring (12, 2));
                    // For 18 characters the gender digit is at index 16, just before the check
                    // character.
                    genderCode = int.Parse (cardNumber.Substring (16, 1));
                }
                else
                {

                    return ProposalMessage.InvalidCardNumber;

                }
                if (year != dateOfBirth.Year || month != dateOfBirth.Month || day != dateOfBirth.Day)
                {
                    return ProposalMessage.InvalidCardNumber;
                }
                // ToUpper lets "m" and "f" match as well.
                Gender = Gender.ToUpper ();
                if (Gender == "M")
                {
                    if (genderCode % 2 == 0)
                    {

                        return ProposalMessage.GenderMatch;
                    }
                }
                else if (Gender == "F")
                {
                    if (genderCode % 2 != 0)
                    {

                        return ProposalMessage.GenderMatch;
                    }
                }
                else
                {
                    return ProposalMessage.GenderMatch;
                }

                // Only 18-character numbers carry a check character, so 15-character ones skip
                // this test even when validateExaminationCode is true.
                if (validateExaminationCode && cardNumber.Length == 18)
                {
                    if(! ValidateExaminationCode(cardNumber))
                        return ProposalMessage.InvalidCardNumber;
                }
                return ProposalMessage.GenuineCardNumber;

            }
            catch
            {
                return ProposalMessage.InvalidCardNumber;

            }
        }

        /// <summary>
        /// Parses the same fields as ValidateCardNumber, but maps outcomes to licence messages. A
        /// wrong length, non-digits or a bad check character give InvalidDrivingLicence, and a date
        /// mismatch gives DrivingLicenceNotMatch. An even digit with "M", an odd one with "F", or
        /// any other Gender gives DrivingLicenceGenderNotMatch.
        /// </summary>
        static public ProposalMessage ValidateLicenceNumber (String cardNumber, DateTime dateOfBirth, String Gender, bool validateExaminationCode)
        {
            try
            {
                int dobYear;
                int dobMonth;
                int dobDay;
                int genderCode;
                if (cardNumber.Length == 15)
                {
                    dobYear = int.Parse ("19" + cardNumber.Substring (6, 2));
                    dobMonth = int.Parse (cardNumber.Substring (8, 2));
                    dobDay = int.Parse (cardNumber.Substring (10, 2));
                    genderCode = int.Parse (cardNumber.Substring (14, 1));

                }
                else if (cardNumber.Length == 18)
                {
                    dobYear = int.Parse (cardNumber.Substring (6, 4));
                    dobMonth = int.Parse (cardNumber.Substring (10, 2));
                    dobDay = int.Parse (cardNumber.Substring (12, 2));
                    genderCode = int.Parse (cardNumber.Substring (16, 1));
                }
                else
                {
                    return ProposalMessage.InvalidDrivingLicence;
                }

                // A dateOfBirth equal to the date parsed from "1/1/1900" is rejected as
                // DrivingLicenceNotMatch before the fields are compared. The string is read with
                // the current culture, but it gives the same date whether read month-first or
                // day-first.
                if (dateOfBirth == DateTime.Parse ("1/1/1900"))
                {
                    return ProposalMessage.DrivingLicenceNotMatch;
                }

                if (dobYear != dateOfBirth.Year || dobMonth != dateOfBirth.Month || dobDay != dateOfBirth.Day)
                {
                    {
                        return ProposalMessage.DrivingLicenceNotMatch;
                    }
                }
                Gender = Gender.ToUpper ();
                if (Gender == "M")
                {
                    if (genderCode % 2 == 0)
                    {
                        return ProposalMessage.DrivingLicenceGenderNotMatch;
                    }
                }
                else if (Gender == "F")
                {
                    if (genderCode % 2 != 0)
                    {
                        return ProposalMessage.DrivingLicenceGenderNotMatch;
                    }
                }
                else
                {
                    return ProposalMessage.DrivingLicenceGenderNotMatch;
                }

                if (validateExaminationCode && cardNumber.Length == 18)
                {
                    if (!ValidateExaminationCode (cardNumber))
                        return ProposalMessage.InvalidDrivingLicence;
                }
                // Success returns GenuineCardNumber, the same value ValidateCardNumber uses.
                return ProposalMessage.GenuineCardNumber;

            }
            catch
            {
                return ProposalMessage.InvalidDrivingLicence;

            }

        }
    }
}
