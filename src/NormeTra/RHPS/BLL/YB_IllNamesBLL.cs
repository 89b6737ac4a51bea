/*
 * Looks up illness names by code or by name, choosing a DAL by whether Config.LoginDBType contains
 * "HisPerson" or "HisComputers".
 */
using System;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
using NormeTra.RHPS.Common;
namespace NormeTra.RHPS.BLL
{
    public class YB_IllNamesBLL
    {
        HP_YBIllNamesDAL hp_YBIllNamesDAL = new HP_YBIllNamesDAL();

        HC_YBIllNamesDAL hc_YBIllNamesDAL = new HC_YBIllNamesDAL();

        public DataTable GetIllNamesByZJM(string zjm)
        {
            try
            {
                // HisPerson is tested first, so a value containing both substrings uses
                // hp_YBIllNamesDAL. An exception in the lookup, or a value containing neither
                // substring, returns a new empty DataTable with no columns.
                if (Config.LoginDBType.IndexOf("HisPerson") > -1)
                {
                    return hp_YBIllNamesDAL.GetIllNamesByZJM(zjm);
                }
                if (Config.LoginDBType.IndexOf("HisComputers") > -1)
                {
                    return hc_YBIllNamesDAL.GetIllNamesByZJM(zjm);
                }
            }
            catch { }
            return new DataTable();
        }
        public DataTable GetIllNamesByName(string name)
        {
            try
            {
                // Same test order and empty-table fallback as GetIllNamesByZJM.
                if (Config.LoginDBType.IndexOf("HisPerson") > -1)
                {
                    return hp_YBIllNamesDAL.GetIllNamesByName(name);
                }
                if (Config.LoginDBType.IndexOf("HisComputers") > -1)
                {
                    return hc_YBIllNamesDAL.GetIllNamesByName(name);
                }
            }
            catch { }
            return new DataTable();
        }
    }
}
