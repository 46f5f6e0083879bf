using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.IO;
using System.Xml;

/// <summary>
/// Class for network options
/// </summary>
namespace Solvelia
{
    /// <summary>
    /// Network helpers.
    /// </summary>    
    public class Net
    {
        /// <summary>
        /// Checks internet connection.
        /// </summary>
        /// <param name="description">Description.</param>
        /// <param name="reservedValue">Reserved.</param>
        /// <returns>is connected or not</returns>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int description,int reservedValue);

        /// <summary>
        /// If connected to Internet Or not.
        /// </summary>
        /// <returns>True or False</returns>
        public static bool IsConnectedToInternet()
        {
            int i;
            // The out value receives connection flags that are not used; only the returned bool
            // matters. The reserved argument must be 0.
            return InternetGetConnectedState(out i, 0);
        }

        /// <summary>
        /// Converts a host name to its IP address.
        /// </summary>
        /// <param name="url">URL.</param>
        /// <returns>IP address</returns>
        public static string URL2IP(string url)
        {
            try
            {
                IPHostEntry host;
                host = Dns.GetHostEntry(url);
                // Only the first resolved address is returned; a name that resolves to several
                // addresses loses the rest.
                return host.AddressList[0].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error in converting : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Callers get an empty string on failure after the dialog closes, so they must
                // check for it rather than catch an exception.
                return string.Empty;
            }
        }

        /// <summary>
        /// Pings an IP.
        /// </summary>
        /// <param name="ip">IP</param>
        /// <returns>Ping Data</returns>
        public static string Ping(string ip)
        {
            Ping pingSender = new Ping();

            // Send blocks the calling thread until a reply or the default timeout; on failure
            // statuses RoundtripTime is 0.
            PingReply reply = pingSender.Send(ip);
            string Result;
            Result = "Address: " + reply.Address;
            Result = Result + "\r\nTime in milliseconds: " + reply.RoundtripTime;
            Result = Result + "\r\nStatus: " + reply.Status;

            return Result;
        }

        /// <summary>
        /// RSS Reader.
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="listBox">List Box</param>
        public static void RSS_Reader(string url, ListBox listBox)
        {
            try
            {
                // The list is cleared before the download, so any failure below leaves it empty.
                listBox.Items.Clear();
                WebRequest request = WebRequest.Create(url);
                using (WebResponse response = request.GetResponse())
                using (Stream s = response.GetResponseStream())
                {
                    XmlDocument xmld = new XmlDocument();
                    // With no resolver, external DTDs and entities in the feed are not fetched.
                    xmld.XmlResolver = null;
                    xmld.Load(s);


                    // Only RSS 2.0 layout with a root "rss" element matches; other feed formats yield
                    // no items and no error.
                    XmlNodeList nodes = xmld.SelectNodes("rss/channel/item");

                    foreach (XmlNode node in nodes)
                    {
                        RSS itm = new RSS();
                        // An item missing title, description or link makes SelectSingleNode return
                        // null and aborts the loop, keeping items added so far.
                        itm.title = node.SelectSingleNode("title").InnerText;
                        itm.description = node.SelectSingleNode("description").InnerText;
                        itm.link = node.SelectSingleNode("link").InnerText;
                        listBox.Items.Add(itm);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }
    }
}
