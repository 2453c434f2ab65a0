/*
 * List helpers: one awaits an async callback on each item in turn, so a throw stops the rest; the
 * other joins option descriptions into one label.
 */
using Beeper.Model.Orders;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Beeper.Help
{
    static class Extension
    {

        public static async Task ForEachAsync<T>(this List<T> list, Func<T, Task> func)
        {
            foreach (var value in list)
            {
                await func(value);
            }
        }

        /// <summary>
        /// Example: descriptions "A" and "B" give "+A,B"; an empty list gives an empty string with
        /// no plus sign.
        /// </summary>
        public static string MakingMethodDesc(this List<OptionItem> ms)
        {
            string re = "";
            ms.ForEach(method => { re += method.Desc + ","; });
            if (!string.IsNullOrEmpty(re))
            {
                re = re.Substring(0, re.Length - 1);
                re = "+" + re;
            }
            return re;
        }

    }
}
