/*
 * Plain field holder with validity, a name, a HasSecondary flag and the strings ActMode1,
 * NetMode1, ActMode2 and NetMode2; it has no logic.
 */
using DotnetEdsNIFParse;

namespace ENST
{
    public class WftCameraData
    {
        public bool isValid;
        public string Name;
        public bool HasSecondary;
        public string ActMode1;
        public string NetMode1;
        public string ActMode2;
        public string NetMode2;
    }
}
