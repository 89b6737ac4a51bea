namespace NormeTra.RHPS.Model
{
    public class BaseInfo
    {
        public string MdsType;
        public string NodeType;
        public string Code;
        public string Name;
        public string ChsCode;
    }
}
