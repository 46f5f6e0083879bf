/*
 * Converts dates between the Gregorian and Persian calendars as SQL Server CLR scalar functions,
 * each returning a zero-padded year/month/day string, so ToShamsi output fits ToMiladi's
 * fixed-position input.
 */
using System;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server; 
using System.Globalization;

public class UserDefinedFunctions
{
    [Microsoft.SqlServer.Server.SqlFunction]
    public static SqlString ToShamsi(DateTime dt)
    {
        String sT = String.Empty;

        PersianCalendar pCalendar;
        Int32 iYear;
        Int32 iMonth;
        Int32 iDay;

        pCalendar = new PersianCalendar();

        iYear = pCalendar.GetYear(dt);
        iMonth = pCalendar.GetMonth(dt);
        iDay = pCalendar.GetDayOfMonth(dt);

        // Padding keeps fixed widths, so year 1402, month 7, day 3 gives "1402/07/03".
        sT = iYear.ToString().PadLeft(4, '0') + "/" + iMonth.ToString().PadLeft(2, '0') + "/" + iDay.ToString().PadLeft(2, '0');//4ta reqam ya 2 ta ra an

        return new SqlString(sT);
    }

    [Microsoft.SqlServer.Server.SqlFunction]
    public static SqlString ToMiladi(String dt)
    {
        String sT = String.Empty;

        // A null input returns an empty string rather than SQL NULL.
        if (dt != null)
        {
            PersianCalendar pCalendar;
            Int32 iYear;
            Int32 iMonth;
            Int32 iDay;

            pCalendar = new PersianCalendar();

            // Reads fixed offsets: year at 0–3, month at 5–6 and day at 8–9; the separator
            // characters are not checked.
            iYear = Int32.Parse(dt.Substring(0, 4));
            iMonth = Int32.Parse(dt.Substring(5, 2));
            iDay = Int32.Parse(dt.Substring(8, 2));

            // Invariant culture keeps "/" as the separator whatever the server culture is.
            sT = pCalendar.ToDateTime(iYear, iMonth, iDay, 0, 0, 0, 0).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
        }

        return new SqlString(sT);
    }
}
