/*
 * Data holder for one item of a formula part; ID and FormulaePartID default to zero.
 */
namespace NormeTra.RHPS.Model
{
    public class ChsFormulaePartDetail
	{
        public int ID = 0;
        public int FormulaePartID =0;
        public string Name;
        public int Count;
        public string Unit;
        public bool IsCut;
        public string UseWay;
        public string RelationID;

    }
}
