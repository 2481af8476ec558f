/*
 * Checks three things about Form270: the full text it writes for one client, how the login and
 * password fill the ISA authorization fields, and that added clients are appended. MakeClient
 * builds a Client from three strings, so each test starts from the same subscriber and timestamp.
 */
using System;
using EDI;
using Xunit;

namespace EDI.Tests
{
    public class Form270Tests
    {
        static Client MakeClient(string lastName, string firstMidName, string medicaid)
        {
            Client c = new Client();
            c.LastName = lastName;
            c.FirstMidName = firstMidName;
            c.Medicaid = medicaid;
            return c;
        }

        [Fact]
        public void ToText_WritesWhole270ForClientOnItsDate()
        {
            Form270 form = new Form270(MakeClient("SMITH", "JANE", "AB12345C"), new DateTime(2025, 3, 7, 14, 5, 0));

            // With no login or password set, both ISA authorization fields read 00 followed by ten
            // spaces. The control numbers default to 1, and the usage flag is T. SE counts six
            // segments from ST through SE.
            string expected =
                "ISA*00*          *00*          *ZZ*SENDER         *ZZ*RECEIVER       *250307*1405*U*00401*000000001*0*T*:~\r\n" +
                "GS*HS*SENDER*RECEIVER*20250307*1405*1*X*004010X092A1~\r\n" +
                "ST*270*1~\r\n" +
                "BHT**13~\r\n" +
                "NM1*PR*2*EXAMPLE PAYER ORGANIZATION*****PI*77034~\r\n" +
                "NM1***SMITH*JANE****MI*AB12345C~\r\n" +
                "EQ*30~\r\n" +
                "SE*6*1~\r\n" +
                "GE*1*1~\r\n" +
                "IEA*1*000000001~";
            Assert.Equal(expected, form.ToText());
        }

        [Fact]
        public void LoginAndPassword_FillIsaHeaderCutOrPaddedToFieldWidth()
        {
            Form270 form = new Form270(MakeClient("SMITH", "JANE", "AB12345C"), new DateTime(2025, 3, 7, 14, 5, 0));
            form.Login = "LOGINLONGERTHANTEN";
            form.Password = "PW";

            // The ten-character field keeps only LOGINLONGE, and PW is padded with eight spaces.
            // Setting them changes the qualifiers to 03 and 01.
            Assert.StartsWith("ISA*03*LOGINLONGE*01*PW        *ZZ*", form.ToText());
        }

        [Fact]
        public void AddClient_AppendsSecondSubscriberAfterFirst()
        {
            Form270 form = new Form270(MakeClient("SMITH", "JANE", "AB12345C"), new DateTime(2025, 3, 7, 14, 5, 0));
            form.AddClient(MakeClient("BROWN", "TOM", "ZX98765Y"));

            // The added client contributes its own NM1 and EQ segments after the first client's,
            // so SE rises from 6 to 8.
            string expected =
                "NM1*PR*2*EXAMPLE PAYER ORGANIZATION*****PI*77034~\r\n" +
                "NM1***SMITH*JANE****MI*AB12345C~\r\n" +
                "EQ*30~\r\n" +
                "NM1***BROWN*TOM****MI*ZX98765Y~\r\n" +
                "EQ*30~\r\n" +
                "SE*8*1~\r\n";
            Assert.Contains(expected, form.ToText());
        }
    }
}
