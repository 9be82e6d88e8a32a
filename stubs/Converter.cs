// Stand-in for the product's web utility library.
using System;
using System.Globalization;

namespace SolreraIS.ZentaRa.Product.HR.WebComponent.Util
{
    public static class Converter
    {
        /// <summary>
        /// The date in the 8-character form that the tables hold: yyyyMMdd.
        /// </summary>
        public static string DatetimeToDateStrDB8(DateTime date)
        {
            return date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }
    }
}
