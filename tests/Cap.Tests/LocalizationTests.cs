/*
 * Exercises the localization XML store in a throwaway directory: it lists only the .xml files,
 * reads form names and one form's item rows, saves a changed title, renames an item through its
 * record update, and then checks that malformed XML raises an XmlException. After each update the
 * form is read again through ReadFormDetails, so the assertions check what was written to the
 * file, not the table held in memory.
 */
using System.IO;
using Cap.Business.Components.Localization;
using Xunit;

namespace Cap.Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void FormsAreListedReadAndUpdated()
        {
            // The random suffix keeps repeated runs from sharing a directory or file.
            string dir = Path.Combine(Path.GetTempPath(), "cap-localization-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "zh-CN.xml");
            File.WriteAllText(file, @"<root>
  <form name='Login'><item name='btnLogin'><english_title>Login</english_title><localize_title>登录</localize_title></item></form>
  <form name='Quotation'><item name='lblTerm'><english_title>Term</english_title><localize_title>期限</localize_title></item></form>
</root>");
            // The text file shows that LoadXmlFiles filters by extension and returns only
            // zh-CN.xml.
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "");

            Assert.Equal(new[] { "zh-CN.xml" }, System.Array.ConvertAll(LocalizationBO.LoadXmlFiles(dir), f => f.Name));
            Assert.Equal(new object[] { "Login", "Quotation" }, LocalizationBO.ReadFormsList(file).ToArray());

            var details = LocalizationBO.ReadFormDetails(file, "Quotation");
            Assert.Equal("期限", details.Rows[0]["localize_title"]);

            details.Rows[0]["localize_title"] = "租期";
            LocalizationBO.UpdateFormDetails(file, "Quotation", details);
            Assert.Equal("租期", LocalizationBO.ReadFormDetails(file, "Quotation").Rows[0]["localize_title"]);

            var row = LocalizationBO.ReadFormDetails(file, "Login").Rows[0];
            row["item_name"] = "btnSignIn";
            row["english_title"] = "Sign in";
            // The old item name is passed on its own because the row already holds the new one.
            LocalizationBO.UpdateFormItemRecord(file, "Login", "btnLogin", row);
            var login = LocalizationBO.ReadFormDetails(file, "Login");
            Assert.Equal("btnSignIn", login.Rows[0]["item_name"]);
            Assert.Equal("Sign in", login.Rows[0]["english_title"]);

            File.WriteAllText(file, "<root><form name='Login'>");
            Assert.ThrowsAny<System.Xml.XmlException>(() => LocalizationBO.ReadFormsList(file));
            File.WriteAllText(file, "<root/>");
            Directory.Delete(dir, true);
        }
    }
}
