/*
 * Tests IDCardRules on 18-character and 15-character identity numbers. The tests convert between
 * the two forms, check the final check character, and match the birth date and gender carried in
 * the number. They also cover the result ValidateCardNumber and ValidateLicenceNumber give for
 * each kind of mismatch.
 */
using System;
using Cap.Business.Components.Common;
using Cap.Infrastructure.Entities.Enum;
using Xunit;

namespace Cap.Tests
{
    public class IDCardRulesTests
    {
        // Born 1980-02-29, male (odd gender digit 1); the 15-character form of the same person.
        private const string Male1980 = "440304198002291519";
        /// <summary>
        /// Male1980 without the century digits 19 and without its final check character.
        /// </summary>
        private const string Male1980Old = "440304800229151";
        // Born 2005-06-15, female (even gender digit 4).
        private const string Female2005 = "110105200506150049";

        [Fact]
        public void OldAndNewNumbersConvertBothWays()
        {
            Assert.Equal(Male1980, IDCardRules.ConvertToNewCardNumber(Male1980Old));
            Assert.Equal(Male1980Old, IDCardRules.ConvertToOldCardNumber(Male1980));
            // The 15-character form is checked against the birth date too, here 29 February 1980.
            Assert.True(IDCardRules.ValidateOldCardNumber(Male1980Old, new DateTime(1980, 2, 29), true));
        }

        [Fact]
        public void CheckCharacterHoldsForBirthYearsFrom2000()
        {
            Assert.True(IDCardRules.ValidateExaminationCode(Female2005));
            // An uppercase X is accepted as the check character; a lowercase x is not, and a
            // 15-character number, which has no check character, fails.
            Assert.True(IDCardRules.ValidateExaminationCode("11010519491231002X"));
            // Female2005 with only its last character changed.
            Assert.False(IDCardRules.ValidateExaminationCode("110105200506150040"));
            Assert.False(IDCardRules.ValidateExaminationCode("11010519491231002x"));
            Assert.False(IDCardRules.ValidateExaminationCode(Male1980Old));
        }

        [Fact]
        public void NewNumberMustCarryTheBirthDate()
        {
            Assert.True(IDCardRules.ValidateNewCardNumber(Female2005, new DateTime(2005, 6, 15), true));
            Assert.False(IDCardRules.ValidateNewCardNumber(Female2005, new DateTime(2005, 6, 16), true));
            // A 15-character number fails the new-number check even with its correct birth date.
            Assert.False(IDCardRules.ValidateNewCardNumber(Male1980Old, new DateTime(1980, 2, 29)));
        }

        [Fact]
        public void CardNumberChecksLengthBirthDateGenderAndCheckCharacter()
        {
            DateTime born2005 = new DateTime(2005, 6, 15);
            DateTime born1980 = new DateTime(1980, 2, 29);
            // Gender is compared regardless of case ("f" passes), and the old 15-character form is
            // accepted with the same birth date.
            Assert.Equal(ProposalMessage.GenuineCardNumber, IDCardRules.ValidateCardNumber(Female2005, born2005, "f", true));
            Assert.Equal(ProposalMessage.GenuineCardNumber, IDCardRules.ValidateCardNumber(Male1980Old, born1980, "M", true));
            Assert.Equal(ProposalMessage.InvalidCardNumber, IDCardRules.ValidateCardNumber(Female2005, born2005.AddDays(1), "F", true));
            // The result named GenderMatch is what a mismatch returns, including for the unknown
            // letter X; a null gender gives InvalidCardNumber instead.
            Assert.Equal(ProposalMessage.GenderMatch, IDCardRules.ValidateCardNumber(Female2005, born2005, "M", true));
            Assert.Equal(ProposalMessage.GenderMatch, IDCardRules.ValidateCardNumber(Male1980, born1980, "F", true));
            Assert.Equal(ProposalMessage.GenderMatch, IDCardRules.ValidateCardNumber(Male1980, born1980, "X", true));
            // A wrong check character and a five-character number both give InvalidCardNumber.
            Assert.Equal(ProposalMessage.InvalidCardNumber, IDCardRules.ValidateCardNumber("110105200506150041", born2005, "F", true));
            Assert.Equal(ProposalMessage.InvalidCardNumber, IDCardRules.ValidateCardNumber("12345", born2005, "F", true));
            Assert.Equal(ProposalMessage.InvalidCardNumber, IDCardRules.ValidateCardNumber(Female2005, born2005, null, true));
        }

        [Fact]
        public void LicenceNumberChecksBirthDateThenGenderThenCheckCharacter()
        {
            DateTime born = new DateTime(2005, 6, 15);
            Assert.Equal(ProposalMessage.GenuineCardNumber, IDCardRules.ValidateLicenceNumber(Female2005, born, "F", true));
            // A birth date of 1 January 1900 is reported like any other date mismatch.
            Assert.Equal(ProposalMessage.DrivingLicenceNotMatch, IDCardRules.ValidateLicenceNumber(Female2005, new DateTime(1900, 1, 1), "F", true));
            Assert.Equal(ProposalMessage.DrivingLicenceNotMatch, IDCardRules.ValidateLicenceNumber(Female2005, born.AddDays(1), "F", true));
            // A gender mismatch on a licence has its own result, separate from the card number's
            // GenderMatch.
            Assert.Equal(ProposalMessage.DrivingLicenceGenderNotMatch, IDCardRules.ValidateLicenceNumber(Female2005, born, "M", true));
            // A wrong check character and a seven-character number both give
            // InvalidDrivingLicence.
            Assert.Equal(ProposalMessage.InvalidDrivingLicence, IDCardRules.ValidateLicenceNumber("110105200506150041", born, "F", true));
            Assert.Equal(ProposalMessage.InvalidDrivingLicence, IDCardRules.ValidateLicenceNumber("1234567", born, "F", true));
        }
    }
}
