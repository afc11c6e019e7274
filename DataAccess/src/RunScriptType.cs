namespace DataAccess
{
    /// <summary>
    /// Which database the next Command_Text / Command_SP runs on, as the number stored in
    /// Parameters.RunScript_Type: 0 this program's database, 9 the food-court groups database,
    /// 10 the food-court main server.
    /// </summary>
    public enum RunScriptType
    {
        None = 0,
        FoodCourt_EndDay_SellFactors = 9,
        FoodCourt_Main_Server_Not_Exists_Menus = 10
    }
}
