namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 中药方剂
    /// </summary>
    public class ChsFormulae
    {
        public int ID = 0;
        public int ParentID = 0;
        public string Name;
        public string ChsCode;
        public string Function;
        public string MainFunction;
        public string Remark;
    }

    /// <summary>
    /// 中药方剂明细
    /// </summary>
    public class ChsFormulaeDetail
    {
        public int ID = 0;
        public int FormulaeID = 0;
        public string Name;
        public float Count;
        public string Unit;
        public string UseWay;
        public string RelationID;
    }
}
