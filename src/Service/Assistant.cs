using Beeper.Model.Orders;
using System;
using System.Text.RegularExpressions;

namespace Beeper.Service
{
    public static class Assistant
    {
        /// <summary>
        /// What the card title shows after the serial number: " TAG:" and the CallNum when the
        /// order has one, as on the printed ticket.
        /// </summary>
        public static string GenerateTitle(OrderKitchenThumbnail order)
        {
            return string.IsNullOrEmpty(order.CallNum) ? "" : " TAG:" + order.CallNum;
        }

        /// <summary>
        /// The price label code's first letter in upper case; an empty code gives "".
        /// </summary>
        public static string PriceLabelCodeToShort(string code)
        {
            return string.IsNullOrEmpty(code) ? "" : code.Substring(0, 1).ToUpper();
        }

        /// <summary>
        /// An absolute http or https URL.
        /// </summary>
        public static bool IsUrl(string text)
        {
            return Uri.TryCreate(text, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// A dotted IPv4 address, each part 0 to 255.
        /// </summary>
        public static bool IsIpAddress(string text)
        {
            return Regex.IsMatch(text, @"^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$");
        }
    }
}
