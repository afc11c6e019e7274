/*
 * Runs five sales factor reports through stored procedures, each taking a shift flag and a
 * date-time range, with three also taking a factor number range. Reports 1, 2 and 5 switch the
 * shared Parameters.RunScript_Type to the food-court end-of-day value when OpenFormsForFoodCourt
 * is set, and put it back to None once the data is read, so the switch lasts only for that call.
 * Reports 1 and 2 fill a DataSet from the shared SqlCmd directly, while 3, 4 and 5 return the
 * single table that FillMethod gives.
 */
using System;
using System.Data;
using DataAccess;
using System.Data.SqlClient;
using LorveVik;

namespace BusinessLogic
{
    partial class DBFunctions : DataBase
    {
        public DataSet Pr_Select_Factor1Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string FromFactorNumber, string ToFactorNumber)
        {
            // Resetting to None first means a value left from an earlier call does not carry into
            // this one when the food-court flag is off.
            Parameters.RunScript_Type = (int)RunScriptType.None;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = (int)RunScriptType.FoodCourt_EndDay_SellFactors;
            Command_SP("Pr_Select_Factor1Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            // The factor numbers arrive as strings and are sent as BigInt, converted by the
            // provider when the command runs.
            SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
            // A DataSet is filled here rather than using FillMethod, so each result set the
            // procedure returns becomes its own table, in order.
            DataSet DS = new DataSet();
            SqlDataAdapter SqlDA = new SqlDataAdapter();
            SqlDA.SelectCommand = SqlCmd;
            SqlDA.Fill(DS);
            // Restoring None after the fill keeps the food-court value from applying to whatever
            // query runs next.
            Parameters.RunScript_Type = (int)RunScriptType.None;
            return DS;
        }

        /// <summary>
        /// Same shape as report 1; only the procedure name differs.
        /// </summary>
        public DataSet Pr_Select_Factor2Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string FromFactorNumber, string ToFactorNumber)
        {
            Parameters.RunScript_Type = (int)RunScriptType.None;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = (int)RunScriptType.FoodCourt_EndDay_SellFactors;
            Command_SP("Pr_Select_Factor2Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
            DataSet DS = new DataSet();
            SqlDataAdapter SqlDA = new SqlDataAdapter();
            SqlDA.SelectCommand = SqlCmd;
            SqlDA.Fill(DS);
            Parameters.RunScript_Type = (int)RunScriptType.None;
            return DS;
        }

        /// <summary>
        /// Reports 3 and 4 take no factor number range and leave RunScript_Type untouched.
        /// </summary>
        public DataTable Pr_Select_Factor3Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime)
        {
            Command_SP("Pr_Select_Factor3Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }

        public DataTable Pr_Select_Factor4Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime)
        {
            Command_SP("Pr_Select_Factor4Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }

        public DataTable Pr_Select_Factor5Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string FromFactorNumber, string ToFactorNumber)
        {
            Parameters.RunScript_Type = (int)RunScriptType.None;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = (int)RunScriptType.FoodCourt_EndDay_SellFactors;
            Command_SP("Pr_Select_Factor5Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
            // The table is held in DT so RunScript_Type can be reset before it is returned.
            DataTable DT = FillMethod();
            Parameters.RunScript_Type = (int)RunScriptType.None;
            return DT;
        }
    }
}
