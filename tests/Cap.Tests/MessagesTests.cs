/*
 * Round-trips one message for a seeded application through MessagesBO: insert, read back by user
 * id, list the recipients, update the text and delete it. The constructor clears and reseeds the
 * application row before each test, so the first read is empty on every run.
 */
using System.Data;
using System.Linq;
using Cap.Business.Components.CommunicationChannel;
using Cap.Infrastructure.Entities.CommunicationChannel;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class MessagesTests
    {
        public MessagesTests()
        {
            DatabaseFixture.Execute(@"
                delete from messages where application_number = 'MSG-1';
                delete from application where application_number = 'MSG-1';
                insert into application (application_number, user_name) values ('MSG-1', 'msg.dealer');");
        }

        private static DataTable Table(Messages messages)
        {
            return messages.DataSource.Tables["MESSAGES"];
        }

        [Fact]
        public void MessagesAreWrittenReadChangedAndDeleted()
        {
            using (MessagesBO bo = new MessagesBO())
            {
                Messages messages = bo.Read("MSG-1");
                Assert.Empty(Table(messages).Rows);
                // Null fills the first column, and the other values are set positionally. The row
                // is found later through the dealer's user id.
                Table(messages).Rows.Add(null, "MSG-1", "msg.officer", "msg.dealer", "Please send the ID card");
                bo.Insert(messages);

                messages = bo.ReadMessageByUserId("msg.dealer");
                DataRow row = Table(messages).Rows.Cast<DataRow>().Single();
                Assert.Equal("Please send the ID card", row["message_txt"]);
                // Both users come back as recipients of the application, and sorting makes the
                // comparison independent of query order.
                Assert.Equal(new[] { "msg.dealer", "msg.officer" },
                    bo.ReadRecepientUserId("MSG-1").Tables[0].Rows.Cast<DataRow>().Select(r => (string)r[0]).OrderBy(u => u));

                row["message_txt"] = "Sent";
                bo.Update(messages);
                messages = bo.Read("MSG-1");
                Assert.Equal("Sent", Table(messages).Rows[0]["message_txt"]);

                Table(messages).Rows[0].Delete();
                bo.Delete(messages);
                Assert.Empty(Table(bo.Read("MSG-1")).Rows);
            }
        }
    }
}
