/*
 * Enumerates third-party kinds; None is the zero default.
 */
using UnityEngine;

public enum ThirdPartyType
{
    None = 0,
    /// <summary>
    /// Values count up implicitly: fenvevia 1 through MiYu 4.
    /// </summary>
    fenvevia,
    OneNine,
    OneNine_and,
    MiYu,
}
