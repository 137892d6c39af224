/*
 * Checks that ValidateCreate rejects a blank first name and a 21-character last name together: it
 * throws GTABusinessException and leaves exactly two errors in the event list, referenced
 * "firstname" then "lastname".
 */
using System.Linq;
using GTA.Core.Service.Contract;
using GTA.Postpaid.Service.Contract;
using Xunit;

namespace GTA.Tests
{
    public class CreditCardValidatorTests
    {
        [Fact]
        public void EmptyAndTooLongNamesGiveErrorsUnderTheirReferences()
        {
            var events = new GTAEventList();
            Assert.Throws<GTABusinessException>(() => CreditCardValidator.ValidateCreate(1, " ", new string('x', 21), "", "", "", "", "", "", CardType.Visa, "4111", 2030, 1, "123", events));
            Assert.Equal(new[] { "firstname", "lastname" }, events.Select(e => e.Reference));
            Assert.Equal(2, events.Errors);
        }
    }
}
