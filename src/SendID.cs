/// <summary>
/// Analytics event ids. Each id is also the PlayerPrefs key of its send-once flag.
/// </summary>
public static class SendID
{
    /// <summary>
    /// Each string equals its constant's name. Changing one renames both the event and its saved
    /// flag, so a flag stored under the old key no longer counts and the event can be sent again.
    /// </summary>
    public const string Level_1_input1 = "Level_1_input1";
    public const string Level_1_input2 = "Level_1_input2";
    public const string Level_1_input3 = "Level_1_input3";
    public const string Level_1_input4 = "Level_1_input4";
    public const string Level_1_input5 = "Level_1_input5";
    /// <summary>
    /// The input and pass ids come in numbered runs of five, and each number is a separate event
    /// with its own flag.
    /// </summary>
    public const string Level_1_pass1 = "Level_1_pass1";
    public const string Level_1_pass2 = "Level_1_pass2";
    public const string Level_1_pass3 = "Level_1_pass3";
    public const string Level_1_pass4 = "Level_1_pass4";
    public const string Level_1_pass5 = "Level_1_pass5";
    public const string Level_2_Try1 = "Level_2_Try1";
    public const string Level_2_Try2 = "Level_2_Try2";
    public const string Level_2_Try3 = "Level_2_Try3";
    public const string Level_2_Try4 = "Level_2_Try4";
    /// <summary>
    /// The Try and TryDefault runs share the numbers 1 to 4 but are separate keys.
    /// </summary>
    public const string Level_2_TryDefault1 = "Level_2_TryDefault1";
    public const string Level_2_TryDefault2 = "Level_2_TryDefault2";
    public const string Level_2_TryDefault3 = "Level_2_TryDefault3";
    public const string Level_2_TryDefault4 = "Level_2_TryDefault4";
    /// <summary>
    /// Start and end are separate ids, each with its own flag.
    /// </summary>
    public const string Level_3_TimeEnd = "Level_3_TimeEnd";
    public const string Level_3_TimeStart = "Level_3_TimeStart";
    public const string Other_1_ending_num = "Other_1_ending_num";
    public const string Other_1_ending_time = "Other_1_ending_time";
    public const string Shop_1_First_store_num = "Shop_1_First_store_num";
    public const string Shop_2_success_buy_gun_num = "Shop_2_success_buy_gun_num";
    /// <summary>
    /// Counted ids here come with total variants, such as Shop_2_try_buy_gun_num and
    /// Shop_2_try_buy_gun_num_total; each is its own key with its own send-once flag.
    /// </summary>
    public const string Shop_2_success_buy_gun_num_total = "Shop_2_success_buy_gun_num_total";
    public const string Shop_2_try_buy_gun_num = "Shop_2_try_buy_gun_num";
    public const string Shop_2_try_buy_gun_num_total = "Shop_2_try_buy_gun_num_total";
    public const string Up_1_success_upgrade_num = "Up_1_success_upgrade_num";
    public const string Up_1_total_success_upgrade_num = "Up_1_total_success_upgrade_num";
    public const string Up_1_total_try_upgrade_num = "Up_1_total_try_upgrade_num";
    public const string Up_1_try_upgrade_num = "Up_1_try_upgrade_num";
    /// <summary>
    /// There is one id per gun for success, try and upgrade, covering AK47, AWM, M4, MP5, handgun
    /// and shotgun, six ids in each group.
    /// </summary>
    public const string Up_2_success_upgrade_AK47_num = "Up_2_success_upgrade_AK47_num";
    public const string Up_2_success_upgrade_AWM_num = "Up_2_success_upgrade_AWM_num";
    public const string Up_2_success_upgrade_M4_num = "Up_2_success_upgrade_M4_num";
    public const string Up_2_success_upgrade_MP5_num = "Up_2_success_upgrade_MP5_num";
    public const string Up_2_success_upgrade_handgun_num = "Up_2_success_upgrade_handgun_num";
    public const string Up_2_success_upgrade_shotgun_num = "Up_2_success_upgrade_shotgun_num";
    public const string Up_2_try_upgrade_AK47_num = "Up_2_try_upgrade_AK47_num";
    public const string Up_2_try_upgrade_AWM_num = "Up_2_try_upgrade_AWM_num";
    public const string Up_2_try_upgrade_M4_num = "Up_2_try_upgrade_M4_num";
    public const string Up_2_try_upgrade_MP5_num = "Up_2_try_upgrade_MP5_num";
    public const string Up_2_try_upgrade_handgun_num = "Up_2_try_upgrade_handgun_num";
    public const string Up_2_try_upgrade_shotgun_num = "Up_2_try_upgrade_shotgun_num";
    public const string Up_2_upgrade_AK47_num = "Up_2_upgrade_AK47_num";
    public const string Up_2_upgrade_AWM_num = "Up_2_upgrade_AWM_num";
    public const string Up_2_upgrade_M4_num = "Up_2_upgrade_M4_num";
    public const string Up_2_upgrade_MP5_num = "Up_2_upgrade_MP5_num";
    public const string Up_2_upgrade_handgun_num = "Up_2_upgrade_handgun_num";
    public const string Up_2_upgrade_shotgun_num = "Up_2_upgrade_shotgun_num";
    /// <summary>
    /// This is the only Up_3 id, and it is not split by gun.
    /// </summary>
    public const string Up_3_upgrade_boom_num = "Up_3_upgrade_boom_num";
    /// <summary>
    /// The Whell ids mix counts, totals and times under the one Whell_1 prefix.
    /// </summary>
    public const string Whell_1_InputTime = "Whell_1_InputTime";
    public const string Whell_1_InputWhell = "Whell_1_InputWhell";
    public const string Whell_1_TotalInput = "Whell_1_TotalInput";
    public const string Whell_1_TryWatchAD = "Whell_1_TryWatchAD";
    public const string Whell_1_TryWatchADTotal = "Whell_1_TryWatchADTotal";
    /// <summary>
    /// This is the last id. Adding one means a new constant with its own string, which then also
    /// becomes a new PlayerPrefs key.
    /// </summary>
    public const string Whell_1_TryWatchTime = "Whell_1_TryWatchTime";
}
