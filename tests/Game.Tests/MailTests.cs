/*
 * Tests the social window's mail tab by pushing gs2c_all_mails and gs2c_mail_info as the game
 * server would. It then checks the c2gs_mail_op and c2gs_get_mail_items requests that clicks on
 * the tab send. OpenMail enters the game, replaces the mail list and opens the tab. MailJson
 * builds each mail's JSON, and the tests pick rows by title through SocialSteps helpers. Each test
 * closes the social window at its end.
 */
using System.Linq;
using ProtoNetWorkMessage;
using Xunit;
using static Game.Tests.SocialSteps;

namespace Game.Tests
{
    /// <summary>
    /// Mail (UISocial's Mail tab: Mail, MailItem). The mails come with gs2c_all_mails, which each test sends
    /// again (it replaces the mail manager's list).
    /// </summary>
    public class MailTests
    {
        private const string Mail = "UISocial(Clone)/Mail";
        /// <summary>
        /// The grid with one row per mail; RowPath finds a row by title, and a null result means
        /// the row is gone.
        /// </summary>
        private const string Grid = Mail + "/Mails/List/Grid";

        private static void OpenMail(string mails)
        {
            GameSession.EnterGame();
            Push("{\"gs2c_all_mails\": {\"mails\": [" + mails + "]}}");
            // Counts the mails by the quoted key "id". Splitting gives one piece more than the key
            // occurs, so two mails give three pieces and a count of 2, and an empty list gives 0.
            // "item_data_id" does not match, because no quote stands right before its id.
            GameSession.Until(() => MailManager.instance.Count == mails.Split(new[] { "\"id\"" }, System.StringSplitOptions.None).Length - 1);
            Click("Map/Mail");
            WaitActive("UISocial(Clone)/Tabs/Mail");
            Click("UISocial(Clone)/Tabs/Mail");
            WaitActive(Mail + "/Mails");
        }

        /// <summary>
        /// send_time is 1797200000 plus the id, so a higher id is a newer mail. read is the
        /// read_state, with 1 used for read mails. items is the raw attachment JSON, empty for
        /// none.
        /// </summary>
        private static string MailJson(int id, string title, int read, string items)
        {
            return "{\"id\": " + id + ", \"title\": \"" + title + "\", \"content\": \"About " + title + ".\", \"send_name\": \"System\", "
                + "\"send_time\": " + (1797200000 + id) + ", \"expire_time\": 1899999999, \"read_state\": " + read + ", \"items\": [" + items + "]}";
        }

        [Fact]
        public void AMailIsOpenedAndItsItemsTaken()
        {
            OpenMail(MailJson(301, "Welcome gift", 0, "{\"item_data_id\": 50000000, \"num\": 2}") + ", " + MailJson(302, "Server news", 1, ""));
            Assert.Equal("2", GameSession.Text(Mail + "/Count/Value"));
            Assert.Equal("System", RowText(Grid, "Name", "Welcome gift", "Sender"));

            int from = LogCount;
            Click(RowPath(Grid, "Welcome gift"));
            // Clicking an unread mail asks the server to open it (op_type 1); its details show
            // only after the pushed reply.
            c2gs_mail_op open = Sent<c2gs_mail_op>(from);
            Assert.Equal(1, open.op_type);
            Assert.Equal(301L, open.mail_id);
            Push("{\"gs2c_mail_op\": {\"op_type\": 1, \"mail_id\": 301}}");
            WaitText(Mail + "/Information/Title", "Welcome gift");
            Assert.Equal("About Welcome gift.", GameSession.Text(Mail + "/Information/Attachment/Text"));
            Assert.Equal("2", GameSession.Text(Mail + "/Information/Attachment/Prop1/Number"));
            // The mail still holds its attachment, and Delete stays hidden.
            Assert.False(GameSession.Active(Mail + "/Information/Delete"));

            from = LogCount;
            Click(Mail + "/Information/Receive");
            // Receive asks for this mail's items alone; the reply takes the mail out of the list
            // and leaves 1.
            Assert.Equal(new long[] { 301 }, Sent<c2gs_get_mail_items>(from).mail_ids.ToArray());
            Push("{\"gs2c_get_mail_items\": {\"mail_id\": 301}}");
            WaitText(Mail + "/Count/Value", "1");
            GameSession.Until(() => RowPath(Grid, "Welcome gift") == null && RowPath(Grid, "Server news") != null);

            Click("UISocial(Clone)/Exit");
            WaitHidden("UISocial(Clone)");
        }

        [Fact]
        public void AReadMailOpensAtOnceAndTakeAllWaitsForAttachments()
        {
            OpenMail(MailJson(401, "Old news", 1, ""));
            // With only a read mail that has no attachments, take all is disabled.
            Assert.False(GameSession.Find(Mail + "/ReceiveAll").GetComponent<UIButton>().isEnabled);

            // Read already: no request, the text and Delete show at once.
            int from = LogCount;
            Click(RowPath(Grid, "Old news"));
            WaitText(Mail + "/Information/Simple/Text", "About Old news.");
            Assert.True(GameSession.Active(Mail + "/Information/Delete"));
            Assert.True(NotSent("c2gs_mail_op", from));
            Click(Mail + "/Information/Delete");
            // Delete sends op_type 2 for the chosen mail; the count drops only when the server
            // echoes it.
            c2gs_mail_op delete = Sent<c2gs_mail_op>(from);
            Assert.Equal(2, delete.op_type);
            Assert.Equal(401L, delete.mail_id);
            Push("{\"gs2c_mail_op\": {\"op_type\": 2, \"mail_id\": 401}}");
            WaitText(Mail + "/Count/Value", "0");

            // New mails with attachments: take all asks for every one of them.
            Push("{\"gs2c_mail_info\": {\"mail\": " + MailJson(402, "Arena reward", 0, "{\"item_data_id\": 50010001, \"num\": 3}") + "}}");
            Push("{\"gs2c_mail_info\": {\"mail\": " + MailJson(403, "Guild reward", 0, "{\"item_data_id\": 50000000, \"num\": 1}") + "}}");
            WaitText(Mail + "/Count/Value", "2");
            GameSession.Until(() => GameSession.Find(Mail + "/ReceiveAll").GetComponent<UIButton>().isEnabled);
            from = LogCount;
            Click(Mail + "/ReceiveAll");
            // Sorted because the order of ids in the request is not asserted; both new mails with
            // attachments must be asked for.
            Assert.Equal(new long[] { 402, 403 }, Sent<c2gs_get_mail_items>(from).mail_ids.OrderBy(id => id).ToArray());

            Click("UISocial(Clone)/Exit");
            WaitHidden("UISocial(Clone)");
        }

        [Fact]
        public void ANewMailLeavesTheChosenMailChosen()
        {
            OpenMail(MailJson(501, "Season notice", 1, ""));
            Click(RowPath(Grid, "Season notice"));
            WaitText(Mail + "/Information/Simple/Text", "About Season notice.");

            // The new mail comes first in the list; Delete still deletes the chosen mail.
            Push("{\"gs2c_mail_info\": {\"mail\": " + MailJson(502, "Fresh news", 1, "") + "}}");
            // Waits until the new row is in the grid while the details still show Delete.
            GameSession.Until(() => RowPath(Grid, "Fresh news") != null && GameSession.Active(Mail + "/Information/Delete"));
            Assert.Equal("About Season notice.", GameSession.Text(Mail + "/Information/Simple/Text"));
            int from = LogCount;
            Click(Mail + "/Information/Delete");
            // The delete names 501, the chosen mail, not the newer 502.
            Assert.Equal(501L, Sent<c2gs_mail_op>(from).mail_id);

            Click("UISocial(Clone)/Exit");
            WaitHidden("UISocial(Clone)");
        }
    }
}
