/*
 * Checks that a user's language code maps to a culture name, with en-US for unmapped codes, null
 * codes and unknown logins, and that the configured required fields read back. The constructor
 * resets the culture.* users before each test.
 */
using System.Data;
using System.Linq;
using Cap.Business.Components.ApplicationRequiredFields;
using Cap.Business.Components.UserCulture;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class UserCultureTests
    {
        public UserCultureTests()
        {
            // The on conflict clause lets the required field insert run again before each test
            // without failing on a duplicate.
            DatabaseFixture.Execute(@"
                delete from bp_sys_user where workflow_login_nme like 'culture.%';
                insert into bp_sys_user (workflow_login_nme, language_cde)
                    values ('culture.eng', 'ENG'), ('culture.thi', 'THI'), ('culture.chi', 'CHI'), ('culture.fra', 'FRA'), ('culture.none', null);
                insert into required_fields values ('Applicant', 'FIRST_NAME_ENG') on conflict do nothing;");
        }

        [Fact]
        public void LanguageCodeMapsToCultureWithEnglishOtherwise()
        {
            using (UserCultureBO bo = new UserCultureBO())
            {
                Assert.Equal("en-US", bo.GetCulture("culture.eng"));
                Assert.Equal("th-TH", bo.GetCulture("culture.thi"));
                Assert.Equal("zh-CN", bo.GetCulture("culture.chi"));
                // FRA has no mapping, so it falls back to en-US, the same as a null code or a
                // missing user.
                Assert.Equal("en-US", bo.GetCulture("culture.fra"));
                Assert.Equal("en-US", bo.GetCulture("culture.none"));
                Assert.Equal("en-US", bo.GetCulture("nobody"));
            }
        }

        [Fact]
        public void RequiredFieldsHoldTheConfiguredFields()
        {
            using (RequiredFieldsBO bo = new RequiredFieldsBO())
            {
                DataTable fields = bo.ReadAll().DataSource.Tables[0];
                Assert.Contains(fields.Rows.Cast<DataRow>(), r => (string)r["form_nme"] == "Applicant" && (string)r["field_nme"] == "FIRST_NAME_ENG");
            }
        }
    }
}
