/*
 * Enums for item animation, entry reasons for the wheel screen, and types of purchase or level-up
 * message.
 */
using UnityEngine;

public enum ItemEffect
{
    Pulsing,
    Fade,
    None  //没有任何动画

}

public enum Go2WhellType
{
    Main,
    MoneyAdd,
    MedalAdd,
    LackMoney,
    LackMedal
}

public enum ShowMessageType
{
    BuySuccess,
    BuyDefault,
    LevelUp,
    None
}
