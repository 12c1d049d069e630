/*
 * Holds text shared by the template views: a check for numeric-or-auto input, and three captions
 * looked up by key from the language resources once, during type initialization.
 */
using System;

namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    public class StaticString
    {
        public static bool IsValidateValue(string value)
        {
            double tmp = 0; 
            // Null fails both tests and returns false. "Auto" passes in any letter case, and
            // numbers are parsed with the current culture.
            return double.TryParse(value, out tmp) || value?.ToLower() == "auto";
        }

        public static  string CaliperRuler = ZallavoControl.Language.LangGet.GetMessage("StaticStringCalipers");
        public static string CreateTemplate = ZallavoControl.Language.LangGet.GetMessage("CreateTemplate");
        public static string MatchTemplate = ZallavoControl.Language.LangGet.GetMessage("MatchTemplate");

    }

}
