/*
 * Command-line driver that runs one Solvelia helper per invocation and prints its result. The
 * first argument names the job, and the jobs that need input read it from the second argument. A
 * job name that matches no case prints nothing.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Solvelia;

/// <summary>
/// Runs one job: the first argument picks it, the second gives its input.
/// </summary>
class Program
{
    static void Main(string[] args)
    {
        switch (args[0])
        {
            case "connected":
                Console.WriteLine(Net.IsConnectedToInternet());
                break;
            case "ip":
                Console.WriteLine(Net.URL2IP(args[1]));
                break;
            case "ping":
                Console.WriteLine(Net.Ping(args[1]));
                break;
            case "rss":
                // The ListBox is never shown. It only holds the items RSS_Reader adds, and
                // GetItemText gives each item's display text.
                ListBox listBox = new ListBox();
                Net.RSS_Reader(args[1], listBox);
                foreach (object item in listBox.Items)
                    Console.WriteLine(listBox.GetItemText(item));
                break;
            case "shamsi":
                // SQL Server hands the function a DateTime.
                DateTime date = DateTime.ParseExact(args[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                // For 2020-03-20 this prints 1399/01/01.
                Console.WriteLine(UserDefinedFunctions.ToShamsi(date));
                break;
            case "miladi":
                Console.WriteLine(UserDefinedFunctions.ToMiladi(args[1]));
                break;
        }
    }
}
