/*
 * Adds string helpers for formatting, character checks, numeric parsing, last-occurrence removal
 * and word splitting.
 */
using System;
using System.Text.RegularExpressions;
using System.Linq;

namespace Caramel {
   public static class StringExtensions {
      public static string FormatWith(this string instance, params object[] args) {
         return string.Format(instance, args);
      }

      public static bool IsAlphabetic(this string instance) {
         // An empty string has no failing character, so it counts as alphabetic.
         return !instance.ToCharArray().Any(c => !char.IsLetter(c));
      }

      public static bool IsDigit(this string instance) {
         return !instance.ToCharArray().Any(c => !char.IsDigit(c));
      }

      public static bool IsNumeric(this string instance) {
         double test;
         // Parsing follows the current culture's number format.
         return double.TryParse(instance, out test);
      }

      public static string RemoveLast(this string instance, string value) {
         int index = instance.LastIndexOf(value);

         if (index >= 0) {
            // Removing "ab" from "abcab" finds index 3, giving "abc" + "" = "abc".
            return instance.Substring(0, index) + instance.Substring(index + value.Length);
         }

         return instance;
      }

      public static string ToSeparatedWords(this string instance) {
         // "HelloWorld" gains spaces before "He" and "Wo", then Trim yields "Hello World".
         return Regex.Replace(instance, "([A-Z][a-z])", " $1").Trim();
      }
   }
}
