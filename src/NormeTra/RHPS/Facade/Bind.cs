/*
 * Holds a name and code pair set at construction, readable through public fields or getter-only
 * properties.
 */
namespace NormeTra.RHPS.Facade
{
    public class Bind
    {
        public string strName;
        public string strCode;
        public Bind(string name, string code)
        {
            strName = name;
            strCode = code;
        }
        public string Name
        {
            get { return strName; }
        }
        public string Code
        {
            get { return strCode; }
        }
    }
}
