/*
 * Inserts spaces at camel-case boundaries while keeping acronyms together: parseHTMLString becomes
 * parse HTML String.
 */
using System;
using System.Text.RegularExpressions;

namespace fenladex
{
    public class StringUtils {
        public static string SplitCamelCase(string str)
        {
	        return Regex.Replace(Regex.Replace(str, @"(\P{Ll})(\P{Ll}\p{Ll})", "$1 $2"), @"(\p{Ll})(\P{Ll})", "$1 $2");
        }
    }
}
