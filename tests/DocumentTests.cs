/*
 * Checks that a Document assembled by hand serializes to an exact envelope text. The helper turns
 * a segment name and its values into a segment. The test nests segments in two ST elements, places
 * those in one GS element, and adds that to the ISA header. It then compares the whole output,
 * line breaks included.
 */
using System;
using EDI;
using Xunit;

namespace EDI.Tests
{
    public class DocumentTests
    {
        static Document.Segment MakeSegment(string name, params string[] values)
        {
            Document.Segment s = new Document.Segment(name);
            s.Values.AddRange(values);
            return s;
        }

        [Fact]
        public void ToText_WritesHandBuiltInterchangeEnvelope()
        {
            DateTime date = new DateTime(2024, 1, 5, 9, 3, 0);
            Document doc = new Document();
            doc.ISA.Test = false;
            doc.ISA.ControlNumber = 12345;
            // The 20-character sender is cut to the 15-character ISA field as SENDERIDLONGERT. The
            // receiver, which is never set, appears as RECEIVER padded with spaces.
            doc.ISA.sender_ = "SENDERIDLONGERTHAN15";
            doc.ISA.Date = date;

            Document.GSElement gs = new Document.GSElement();
            gs.Code = "HC";
            gs.ControlNumber = 7;
            gs.receiver_ = "PAYERAPP";
            gs.Date = date;
            doc.ISA.GSList.Add(gs);

            Document.STElement st1 = new Document.STElement();
            st1.Code = "837";
            st1.ControlNumber = 1;
            st1.Segments.Add(MakeSegment("REF", "A"));
            gs.STList.Add(st1);

            Document.STElement st2 = new Document.STElement();
            st2.Code = "837";
            st2.ControlNumber = 2;
            st2.Segments.Add(MakeSegment("REF", "B"));
            st2.Segments.Add(MakeSegment("REF", "C", "D"));
            gs.STList.Add(st2);

            // ControlNumber 12345 is zero-padded to nine digits in both ISA and IEA, and Test
            // false gives P near the end of ISA. SE counts from ST through SE inclusive: ST, one
            // REF and SE give 3, while ST, two REFs and SE give 4. GE counts the two transactions,
            // and IEA counts the one group.
            string expected =
                "ISA*00*          *00*          *ZZ*SENDERIDLONGERT*ZZ*RECEIVER       *240105*0903*U*00401*000012345*0*P*:~\r\n" +
                "GS*HC*SENDER*PAYERAPP*20240105*0903*7*X*004010X092A1~\r\n" +
                "ST*837*1~\r\n" +
                "REF*A~\r\n" +
                "SE*3*1~\r\n" +
                "ST*837*2~\r\n" +
                "REF*B~\r\n" +
                "REF*C*D~\r\n" +
                "SE*4*2~\r\n" +
                "GE*2*7~\r\n" +
                "IEA*1*000012345~";
            Assert.Equal(expected, doc.ToText());
        }
    }
}
