/*
 * Builds a 270 form for one client at a fixed timestamp, sets the login and password, adds a
 * second client, and prints the text the form produces to the console.
 */
using System;
using EDI;

namespace Example
{
    class Program
    {
        static void Main()
        {
            Client client = new Client();
            client.LastName = "SMITH";
            client.FirstMidName = "JANE";
            client.Medicaid = "AB12345C";

            Form270 form = new Form270(client, new DateTime(2025, 3, 7, 14, 5, 0));
            form.Login = "MYLOGIN";
            form.Password = "SECRET";

            Client second = new Client();
            second.LastName = "BROWN";
            second.FirstMidName = "TOM";
            second.Medicaid = "ZX98765Y";
            // The second client's name and EQ segments follow the first client's, raising the SE
            // count.
            form.AddClient(second);

            Console.WriteLine(form.ToText());
        }
    }
}
