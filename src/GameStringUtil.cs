/*
 * Formats numbers for display. Unit turns a group index from 1 to 8 into its localized suffix from
 * TextManager. ShortValue divides a decimal by 10^UnitDigit until it drops below that unit, keeps
 * a set number of decimal places and appends the suffix for the number of divisions.
 */
using System;
using UnityEngine;

public class GameStringUtil
{
    public static string Unit(int count)
    {
        // Counts outside 1 to 8 give an empty suffix, so a value needing more than eight divisions
        // shows as a bare number.
        if (count <= 0 || count > 8)
        {
            return string.Empty;
        }
        // The key is zero-padded, e.g. a count of 2 looks up UNIT_02.
        return TextManager.Instance.Get(string.Format("UNIT_{0:D2}", count));
    }

    public static string ShortValue(decimal value, int disgits = 1, bool zeroCut = true)
    {
        if (value == 0)
        {
            return "0";
        }

        // With UnitDigit 4 the unit is 10000, so each suffix step is a factor of 10000.
        int unit = (int)Math.Pow(10, LanguageManager.Instance.UnitDigit);
        if (value < unit)
        {
            // Below one unit no suffix is used: zeroCut shows a whole number with F0, and
            // otherwise the value is shown with F2 and its trailing zeros trimmed, e.g. 12.50
            // becomes 12.5.
            if (zeroCut)
            {
                return value.ToString("F0");
            }
            else
            {
                if (MathUtil.IsDecimal(value))
                {
                    return value.ToString("F2").TrimEnd(new char[] { '0' });
                }
                else
                {
                    return value.ToString("F0") + ".0";
                }
            }
        }

        decimal calcValue = value;
        int index = 0;
        // Worked example with unit 10000 and value 123456789: the value becomes 12345.6789 with
        // index 1, then 1.23456789 with index 2, where the loop stops.
        while (Math.Floor(calcValue / unit) > 0)
        {
            calcValue /= unit;
            index++;
        }

        bool truncated = false;
        string result = string.Empty;

        if (index == 0)
        {
            truncated = true;
            result = calcValue.ToString("F0") + ".0" + Unit(index);
        }
        else
        {
            // Keeps disgits decimal places by truncating, not rounding: with 1 place, 1.23456789
            // becomes 1.2 and is shown as "1.2" plus Unit(2).
            unit = (int)Math.Pow(10, disgits);
            calcValue = Math.Truncate(calcValue * unit) / unit;

            // A whole result such as 3 is shown as "3". When zeroCut is false, ".0" is appended to
            // give "3.0".
            if (Math.Floor(calcValue) == calcValue)
            {
                truncated = true;
                result = calcValue.ToString("F0");
            }
            else
            {
                // Trim removes zeros from both ends of the F2 text, e.g. 1.20 becomes 1.2. No
                // leading zero can appear here because calcValue is at least 1 at this point.
                result = calcValue.ToString("F2").Trim(new char[] { '0' });
            }
        }

        if (truncated && (!zeroCut))
        {
            result = result + ".0";
        }

        return (result + Unit(index));
    }
}
