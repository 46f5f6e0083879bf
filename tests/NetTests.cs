/*
 * Tests the Net helpers on the local machine: the connection check, host lookup, pinging the
 * loopback address, and RSS loading into a ListBox. Feeds come from temporary files or a local
 * HTTP listener. When a helper reports a failure by opening a window, the test runs it through
 * CloseDialogs and checks how many windows had to be closed.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solvelia;
using Xunit;

public class NetTests
{
    // Runs the call while a timer closes each dialog it opens; returns how many were closed.
    static int CloseDialogs(Action call)
    {
        int closed = 0;
        // A Windows Forms timer ticks on this thread's message loop, so it fires only while call
        // is pumping messages, for example while a modal window is open.
        using (Timer timer = new Timer { Interval = 200 })
        {
            timer.Tick += (s, e) =>
            {
                if (Application.OpenForms.Count > 0)
                {
                    Application.OpenForms[0].Close();
                    closed++;
                }
            };
            timer.Start();
            call();
        }
        return closed;
    }

    /// <summary>
    /// Writes the feed to a temporary file and returns its file URI, so RSS_Reader can load it
    /// without a server.
    /// </summary>
    static string Feed(string xml)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, xml);
        return new Uri(path).AbsoluteUri;
    }

    [Fact]
    public void IsConnectedToInternetAgreesWithTheNetworkInterfaces()
    {
        Assert.Equal(NetworkInterface.GetIsNetworkAvailable(), Net.IsConnectedToInternet());
    }

    [Fact]
    public void URL2IPResolvesAHostAndGivesEmptyTextAfterAnError()
    {
        Assert.Equal("127.0.0.1", Net.URL2IP("localhost"));

        // Starting at null lets the last assert tell empty text apart from no assignment.
        string ip = null;
        // The .invalid domain is reserved and never resolves, so one error window opens and then
        // empty text is returned.
        Assert.Equal(1, CloseDialogs(() => ip = Net.URL2IP("no-such-host.invalid")));
        Assert.Equal(string.Empty, ip);
    }

    [Fact]
    public void PingReportsTheAddressAndStatus()
    {
        string result = Net.Ping("127.0.0.1");

        Assert.Contains("Address: 127.0.0.1", result);
        Assert.Contains("Status: Success", result);
    }

    [Fact]
    public void RSSReaderFillsTheClearedListWithTheFeedsItems()
    {
        ListBox listBox = new ListBox();
        // This leftover entry shows that RSS_Reader clears the list before adding items.
        listBox.Items.Add("old");

        Net.RSS_Reader(Feed("<rss><channel>"
            + "<item><title>First</title><description>One</description><link>http://example.org/1</link></item>"
            + "<item><title>Second</title><description>Two</description><link>http://example.org/2</link></item>"
            + "</channel></rss>"), listBox);

        RSS[] items = listBox.Items.Cast<RSS>().ToArray();
        Assert.Equal(2, items.Length);
        Assert.Equal(new[] { "First", "One", "http://example.org/1" }, new[] { items[0].title, items[0].description, items[0].link });
        Assert.Equal("Second", items[1].title);
        Assert.Equal("Second", listBox.GetItemText(items[1]));

        // Each load releases its connection, so loads from one host beyond its connection limit don't wait.
        using (HttpListener server = new HttpListener())
        {
            byte[] feed = Encoding.UTF8.GetBytes("<rss><channel><item><title>First</title><description>One</description><link>http://example.org/1</link></item></channel></rss>");
            server.Prefixes.Add("http://127.0.0.1:8765/");
            server.Start();
            // Answers every request with the same one-item feed.
            Task.Run(() => { while (true) server.GetContext().Response.Close(feed, false); });

            // No closed windows means all three loads succeeded.
            Assert.Equal(0, CloseDialogs(() => { for (int i = 0; i < 3; i++) Net.RSS_Reader("http://127.0.0.1:8765/", listBox); }));
            Assert.Equal("First", listBox.GetItemText(listBox.Items[0]));
        }
    }

    [Fact]
    public void RSSReaderStopsAtAnItemWithoutDescriptionAndIgnoresOtherFeeds()
    {
        ListBox listBox = new ListBox();

        // The second item lacks a description, so one error is reported and loading stops: Third
        // is never added.
        Assert.Equal(1, CloseDialogs(() => Net.RSS_Reader(Feed("<rss><channel>"
            + "<item><title>First</title><description>One</description><link>http://example.org/1</link></item>"
            + "<item><title>Second</title><link>http://example.org/2</link></item>"
            + "<item><title>Third</title><description>Three</description><link>http://example.org/3</link></item>"
            + "</channel></rss>"), listBox)));
        Assert.Equal(new[] { "First" }, listBox.Items.Cast<RSS>().Select(i => i.title));

        // A root other than rss opens no window, yet the earlier items are still cleared.
        Assert.Equal(0, CloseDialogs(() => Net.RSS_Reader(Feed("<feed><channel><item><title>A</title>"
            + "<description>B</description><link>C</link></item></channel></feed>"), listBox)));
        Assert.Empty(listBox.Items);
    }
}
