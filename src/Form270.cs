/*
 * Builds an eligibility inquiry (270) with one interchange, one HS group and one transaction set,
 * all with control number 1 and the given date. It adds a fixed BHT segment and a payer NM1
 * segment, then one NM1 and EQ pair per client. The Login and Password setters also switch the
 * matching ISA qualifiers from "00".
 */
using System;
using System.Collections.Generic;

namespace EDI
{
    public class Form270:Document
    {
        public string Login
        {
            get { return ISA.isa02_; }
            // Setting a login also sets ISA01 to "03", so the qualifier always matches a
            // non-default ISA02.
            set { ISA.isa02_ = value; ISA.isa01_ = "03";}
        }

        public string Password
        {
            get { return ISA.isa04_; }
            // Setting a password likewise sets ISA03 to "01".
            set { ISA.isa04_ = value; ISA.isa03_="01"; }
        }

        public Form270(Client c, DateTime date)
        {
            ISA.ControlNumber = 1;
            ISA.Date = date;
            GSElement gs = new GSElement();
            gs.Code = "HS";
            gs.ControlNumber = 1;
            gs.Date = date;
            ISA.GSList.Add(gs);

            STElement st = new STElement();
            st.ControlNumber = 1;
            st.Code = "270";
            gs.STList.Add(st);

            Segment s1 = new Segment("BHT");
            s1.Values.Add("");
            s1.Values.Add("13");

            st.Segments.Add(s1);

            s1 = new Segment("NM1");

            s1.Values = new List<string>(new string[] {"PR", "2", "EXAMPLE PAYER ORGANIZATION", "", "", "", "", "PI", "77034" });

            st.Segments.Add(s1);

            // AddClient depends on the group and set created above, so it must run after them.
            AddClient(c);
        }

        /// <summary>
        /// Appends to the first transaction set only. Each call adds an NM1 subscriber segment and
        /// an EQ segment, raising the SE count by 2.
        /// </summary>
        public void AddClient(Client c)
        {
            STElement st = ISA.GSList[0].STList[0];

            Segment s1 = new Segment("NM1");

            s1.Values = new List<string>(new string[] { "", "", c.LastName, c.FirstMidName, "", "", "", "MI", c.Medicaid });

            st.Segments.Add(s1);

            s1 = new Segment("EQ");

            s1.Values = new List<string>(new string[] { "30"});

            st.Segments.Add(s1);

        }
    }
}
