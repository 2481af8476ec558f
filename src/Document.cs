/*
 * Serializes an X12 interchange as text, nesting one ISA envelope over functional groups (GS),
 * transaction sets (ST) and plain segments. Each level's ToText writes its own header segment,
 * appends the ToText output of every child in list order, and then writes a closing trailer (IEA,
 * GE or SE) that carries a child count and repeats the control number. Separators come from the
 * Scheme held by each element. BaseElement's field initializer gives every element its own new
 * Scheme, so changing separators on a parent does not reach its children.
 */
using System;
using System.Collections.Generic;

namespace EDI
{
    public class Document : BaseElement
    {
        /// <summary>
        /// Root of the envelope tree; ToText below produces the whole document from it.
        /// </summary>
        public ISAElement ISA = new ISAElement();

        public override string ToText()
        {
            return ISA.ToText();
        }

        /// <summary>
        /// Interchange header. Its sixteen ISA elements are written as fixed-width fields, and the
        /// IEA trailer comes after all groups.
        /// </summary>
        public class ISAElement: BaseElement
        {
            /// <summary>
            /// ISA01 to ISA08 in order; callers such as Form270 overwrite these public fields
            /// directly.
            /// </summary>
            public string isa01_ = "00";
            public string isa02_ = "";
            public string isa03_ = "00";
            public string isa04_ = "";
            public string isa05_ = "ZZ";
            public string sender_ = "SENDER";
            public string isa07_ = "ZZ";
            public string receiver_ = "RECEIVER";
            /// <summary>
            /// Captured when the object is built, so ISA09 and ISA10 show construction time unless
            /// Date is set.
            /// </summary>
            DateTime date_ = DateTime.Now;
            string standartsId_ = "U";
            public string Version
            {
                get { return version_; }
                set { version_ = value; }
            }
            string version_ = "00401";
            uint controlNumber_ = 0;
            public List<GSElement> GSList = new List<GSElement>();

            public ISAElement()
            {
                this.Test = true;
                ControlNumber = 1;
                Version = "00401";
            }

            public DateTime Date 
            {
                get { return date_; }
                set { date_ = value; }
            }

            /// <summary>
            /// ISA09: last two digits of the year, then month and day zero-padded by hand, so month
            /// 3 becomes "03".
            /// </summary>
            public string YYMMDD
            {
                get
                {
                    string r = date_.Year.ToString().Substring(2);
                    string m = date_.Month.ToString();
                    if (m.Length < 2) m = '0' + m;
                    r += m;
                    string d = date_.Day.ToString();
                    if (d.Length < 2) d = '0' + d;
                    r += d;

                    return r;
                }
            }

            /// <summary>
            /// ISA10: a time of 9:05 gives "0905".
            /// </summary>
            public string HHMM
            {
                get
                {
                    string h = date_.Hour.ToString();
                    if (h.Length < 2) h = '0' + h;
                    string m = date_.Minute.ToString();
                    if (m.Length < 2) m = '0' + m;

                    return h + m;
                }
            }

            
            public string StandartsID 
            { 
                get { return standartsId_; } 
                set { standartsId_ = value; }
            }

            public uint ControlNumber
            {
                get
                {
                    return controlNumber_;
                }
                set
                {
                    controlNumber_ = value;
                }
            }

            string isa14_ = "0";
            public string ISA14
            {
                get { return isa14_; }
                set { isa14_ = value; }
            }

            bool test_ = true;
            public bool Test
            {
                get { return test_; }
                set { test_ = value; }
            }

            /// <summary>
            /// The array order must match Scheme.ISALengths, because index i is sent to ISAValue as
            /// element number i + 1.
            /// </summary>
            public override string ToText()
            {
                string result = "ISA";

                string[] ISA = new string[]
                    {
                        isa01_,
                        isa02_,
                        isa03_,
                        isa04_,
                        isa05_,
                        sender_,
                        isa07_,
                        receiver_,
                        YYMMDD,
                        HHMM,
                        StandartsID,
                        Version,
                        ControlNumber.ToString(),
                        isa14_,
                        Test?"T":"P"
                    };

                for (int i = 0; i < ISA.Length; i++)
                {
                    result += scheme.ElementSeparator;
                    string val = scheme.ISAValue(ISA[i], i + 1);
                    // ISAValue only pads the element numbers listed in its switch. Elements 5, 7
                    // and 15 are padded here with spaces, so every field ends exactly at its
                    // ISALengths width.
                    if (val.Length < scheme.ISALengths[i])
                    {
                        val += new String(' ', scheme.ISALengths[i] - val.Length);
                    }
                    result += val;
                }

                // ISA16 has no array entry: the sub-element separator itself is written as the
                // last element, then the terminator.
                result += scheme.ElementSeparator + scheme.SubElementSeparator + scheme.SegmentTerminator + "\r\n";

                foreach (GSElement gs in GSList)
                {
                    result += gs.ToText();
                }

                // IEA01 is the number of groups and IEA02 is the control number zero-padded to
                // nine digits through element rule 13, so 1 becomes "000000001".
                result += "IEA" + scheme.ElementSeparator + GSList.Count.ToString() + scheme.ElementSeparator + scheme.ISAValue(ControlNumber.ToString(), 13) + scheme.SegmentTerminator;

                return result;
            }
        }

        /// <summary>
        /// Functional group. Unlike ISA, its elements are written with no fixed widths or padding.
        /// </summary>
        public class GSElement : BaseElement
        {
            public string Code
            {
                get { return code_; }
                set { code_ = value; }
            }
            string code_ = "";

            public string sender_ = "SENDER";
            public string receiver_ = "RECEIVER";

            /// <summary>
            /// GS04 uses the full four-digit-year form, for example "20" + year digits + "0305",
            /// unlike the two-digit ISA09.
            /// </summary>
            public string CCYYMMDD
            {
                get
                {
                    string r = date_.Year.ToString();
                    string m = date_.Month.ToString();
                    if (m.Length < 2) m = '0' + m;
                    r += m;
                    string d = date_.Day.ToString();
                    if (d.Length < 2) d = '0' + d;
                    r += d;

                    return r;
                }
            }

            public string YYMMDD
            {
                get
                {
                    string r = date_.Year.ToString().Substring(2);
                    string m = date_.Month.ToString();
                    if (m.Length < 2) m = '0' + m;
                    r += m;
                    string d = date_.Day.ToString();
                    if (d.Length < 2) d = '0' + d;
                    r += d;

                    return r;
                }
            }

            public string HHMM
            {
                get
                {
                    string h = date_.Hour.ToString();
                    if (h.Length < 2) h = '0' + h;
                    string m = date_.Minute.ToString();
                    if (m.Length < 2) m = '0' + m;

                    return h + m;
                }
            }

            DateTime date_ = DateTime.Now;

            public DateTime Date
            {
                get { return date_; }
                set { date_ = value; }
            }

            uint controlNumber_ = 0;
            public uint ControlNumber
            {
                get
                {
                    return controlNumber_;
                }
                set
                {
                    controlNumber_ = value;
                }
            }

            string gs07_ = "X";
            string gs08_ = "004010X092A1";

            public List<STElement> STList = new List<STElement>();

            /// <summary>
            /// Writes GS01 to GS08 in array order, then every ST, then GE.
            /// </summary>
            public override string ToText()
            {
                string result = "GS";

                string[] GS = new string[]
                    {
                        code_,
                        sender_,
                        receiver_,
                        CCYYMMDD,
                        HHMM,
                        ControlNumber.ToString(),
                        gs07_,
                        gs08_
                    };

                for (int i = 0; i < GS.Length; i++)
                {
                    result += scheme.ElementSeparator;
                    result += GS[i];
                }

                result += scheme.SegmentTerminator + "\r\n";

                foreach (STElement st in STList)
                {
                    result += st.ToText();
                }

                // GE01 counts the transaction sets in STList; GE02 must repeat this group's
                // control number.
                result += "GE" + scheme.ElementSeparator + STList.Count.ToString() + scheme.ElementSeparator + ControlNumber.ToString() + scheme.SegmentTerminator + "\r\n";

                return result;
            }

        }

        /// <summary>
        /// Transaction set: an ST header, the listed segments, and an SE trailer.
        /// </summary>
        public class STElement : BaseElement
        {
            public string Code
            {
                get { return code_; }
                set { code_ = value; }
            }
            string code_ = "???";

            uint controlNumber_ = 0;
            public uint ControlNumber
            {
                get
                {
                    return controlNumber_;
                }
                set
                {
                    controlNumber_ = value;
                }
            }

            public List<Segment> Segments = new List<Segment>();

            public override string ToText()
            {
                string result = "ST";

                string[] ST = new string[]
                    {
                        code_,
                        ControlNumber.ToString()
                    };

                for (int i = 0; i < ST.Length; i++)
                {
                    result += scheme.ElementSeparator;
                    result += ST[i];
                }

                result += scheme.SegmentTerminator + "\r\n";

                foreach (Segment seg in Segments)
                {
                    result += seg.ToText();
                }

                // SE01 counts every segment in the set, including ST and SE themselves, hence the
                // + 2. Form270's four body segments give 6.
                result += "SE" + scheme.ElementSeparator + (Segments.Count + 2).ToString() + scheme.ElementSeparator + ControlNumber.ToString() + scheme.SegmentTerminator + "\r\n";

                return result;
            }
        }

        /// <summary>
        /// One generic segment: a name followed by positional values.
        /// </summary>
        public class Segment : BaseElement
        {
            string name_ = "";
            
            public List<string> Values = new List<string>();

            public Segment(string name)
            {
                name_ = name;
            }

            /// <summary>
            /// Each value is preceded by a separator, so an empty string still takes up its
            /// position, for example "BHT**13~".
            /// </summary>
            public override string ToText()
            {
                string result = name_;
                foreach (string val in Values)
                {
                    result += scheme.ElementSeparator;
                    result += val;
                }
                result += scheme.SegmentTerminator + "\r\n";
                return result;
            }
        }

        public class Element : BaseElement
        {

        }
    }
}
