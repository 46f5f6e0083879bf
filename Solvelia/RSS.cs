using System;
using System.Windows.Forms;

/// <summary>
/// RSS Reader
/// </summary>
namespace Solvelia
{
    /// <summary>
    /// RSS
    /// </summary>
    public class RSS
    {
        /// <summary>
        /// Title
        /// </summary>
        public string title;
        /// <summary>
        /// Description
        /// </summary>
        public string description;
        /// <summary>
        /// Link
        /// </summary>
        public string link;

        /// <summary>
        /// Tostring.
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            // ListBox shows an item by calling ToString, so this is the text each feed entry gets
            // in the list; a null title shows as an empty row.
            return title;
        }
    }
}
