/*
 * Field-only records for outpatient fee items, where the view subclass adds display names for the
 * studio and type codes that the base holds.
 */
using System;

namespace NormeTra.RHPS.Model
{
    public class OutPatientsFees
    {
        public string Code;
        public string Name;
        public string ChsCode;
        public float Price;
        public string Unit;
        public string SubjectStudioCode;
        public string TypeCode;
        public bool IsMemberDiscount = false;
    }

    public class OutPatientsFeeView : OutPatientsFees
    {
        public string SubjectStudio;
        public string Type;
    }
}
