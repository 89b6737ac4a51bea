namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 方剂
    /// </summary>
    public class Formulae
    {
        public int ID = 0;
        public int ParentID = 0;
        public int Type = 0;
        public string Name;
        public string ClinicalDiagnosis;
        public string Remark;
    }

    /// <summary>
    /// 方剂药品明细
    /// </summary>
    public class FormulaeMdcDetail
    {
        public int ID = 0;
        public int FormulaeID = 0;
        public int GroupID = 0;
        public int DisplayIndex = 0;
        public string Name;
        public string Standards;
        public int Count;
        public string Unit;
        public string UseWay;
        public string SkinTest;
        public string RelationID;
    }
}
