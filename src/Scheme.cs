/*
 * Holds the separators, ISA field widths and per-element padding rules shared by every element's
 * ToText. BaseElement supplies a default ToText of "?" that subclasses replace.
 */
using System;

namespace EDI
{
    public class BaseElement
    {
        /// <summary>
        /// A new instance per element, so separators must be changed on each element that writes
        /// them.
        /// </summary>
        public Scheme scheme = new Scheme();

        public virtual string ToText()
        {
            return "?";
        }
    }

    public class Scheme
    {
        public string ElementSeparator = "*";
        public string SegmentTerminator = "~";
        public string SubElementSeparator = ":";

        /// <summary>
        /// Widths of ISA01 to ISA15 by position. There are 15 entries, one fewer than
        /// ISADescription, because ISA16 is written separately.
        /// </summary>
        public int[] ISALengths =
            new int[] {2, 10, 2, 10, 2, 15, 2, 15, 6, 4, 1, 5, 9, 1, 1};

        public string[] ISADescription =
            new string[]
            {
                "ISA01 - Authorization Information Qualifier ",
                "ISA02 - Authorization Information ",
                "•ISA03 - Security Information Qualifier ",
                "•ISA04 - Security Information - This was originally used as a kind of a password. The receiver ID might be public information such as a DUNS number, but this field might contain a value which is not public information. It is however clear text, so the security provided is not at a very high level. " ,
                "•ISA05 - Interchange ID Qualifier ",
                "•ISA06 - Interchange Sender ID - Identifies the sender. ",
                "•ISA07 - Interchange ID Qualifier ",
                "•ISA08 - Interchange Receiver ID - Identifies the receiver. ",
                "•ISA09 - Interchange Date - YYMMDD",
                "•ISA10 - Interchange Time - HHMM ",
                "•ISA11 - Interchange Control Standards Identifier ",
                "•ISA12 - Interchange Control Version Number - Indicates the version of the ISA/IEA envelope ",
                "•ISA13 - Interchange Control Number - Uniquely identifies an interchange for tracking by trading partners and VANS, and can be used to detect duplicate, missing, or out of sequence transmissions. May take any numeric value, but is usually incremented by one for each interchange sent to the same trading partner.",
                "•ISA14 - Acknowledgment Requested - Indicates a request for a TA3 Interchange Acknowledgment to be sent. ",
                "•ISA15 - Test Indicator - Test or Production ",
                "•ISA16 - Subelement Separator "
            };

        /// <summary>
        /// The isaNumber argument is 1-based and must be 1 to 15, or ISALengths indexing throws; a
        /// null text throws on Length. Values longer than the width are truncated first.
        /// Numeric-style elements are then left-padded with zeros, so ("1", 13) gives "000000001".
        /// Elements 2, 4, 6, 8 and 11 are right-padded with spaces, so ("SENDER", 6) gives "SENDER"
        /// plus nine spaces. Elements 5, 7 and 15 are only truncated.
        /// </summary>
        public string ISAValue(string text, int isaNumber)
        {
            string result = text;

            if (result.Length > ISALengths[isaNumber - 1])
                result = result.Substring(0, ISALengths[isaNumber - 1]);

            switch (isaNumber)
            {
                case 1: case 3: case 9: case 10: case 12: case 13: case 14:
                    result = new String('0', ISALengths[isaNumber - 1] - result.Length) + result;
                    break;
                case 2: case 4: case 6: case 8: case 11:
                    result = result + new String(' ', ISALengths[isaNumber - 1] - result.Length);
                    break;
            }

            return result;
        }
    }
}
