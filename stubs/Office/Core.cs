// Stand-in for Microsoft Office (host program), the part Excel and Word share: the language
// settings. The stand-in's interface language is the system's (LANG under Mono); with none set it
// is English, the language every Office install has.
using System.Globalization;

namespace Microsoft.Office.Core
{
    public enum MsoAppLanguageID
    {
        msoLanguageIDUI = 2
    }

    public class LanguageSettings
    {
        public int get_LanguageID(MsoAppLanguageID Id)
        {
            CultureInfo Lingua = CultureInfo.InstalledUICulture;
            if (Lingua.Equals(CultureInfo.InvariantCulture))
            {
                return new CultureInfo("en-US").LCID;
            }
            return Lingua.LCID;
        }
    }
}
