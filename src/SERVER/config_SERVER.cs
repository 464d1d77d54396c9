/*
 * Static predicates over three mode settings of the partial CONFIG class. Each method compares one
 * setting (usingSC, usingPos or usingRun) with a single member of its enum and returns true only
 * on an exact match, so callers can branch on a mode without naming the enum themselves.
 */
using System.Runtime.Serialization.Json;
using UnityEngine;

namespace SERVER{
public partial class CONFIG
{
    /// <summary>
    /// Language-mode checks: each compares usingSC with a different Option_Lang_mode member, so at
    /// most one of the three is true for a given value.
    /// </summary>
    static public bool usingSC_DEFAULT(){
        return usingSC == Option_Lang_mode.Default;
    }
    static public bool usingSC_YES(){
        return usingSC == Option_Lang_mode.YES;
    }
    static public bool usingSC_NO(){
        return usingSC == Option_Lang_mode.No;
    }

    /// <summary>
    /// World-position checks: each tests usingPos against one Option_WorldPos_mode member, whose
    /// names are used exactly as the enum has them.
    /// </summary>
    static public bool usingPos_DEFAULT(){
        return usingPos == Option_WorldPos_mode.Dafault;
    }
    static public bool usingPos_FUNDA(){
        return usingPos == Option_WorldPos_mode.Funda;
    }
    static public bool usingPos_EGY(){
        return usingPos == Option_WorldPos_mode.Egy;
    }
    static public bool usingPos_TAIKUO(){
        return usingPos == Option_WorldPos_mode.Taioku;
    }
    static public bool usingPos_NUCLETOWN(){
        return usingPos == Option_WorldPos_mode.NuclearL;
    }
    static public bool usingPos_SHILIB(){
        return usingPos == Option_WorldPos_mode.Shilb;
    }

    /// <summary>
    /// Run-mode checks: NClient and AllWifi use the same equality test on usingRun even though
    /// their names lack the usingRun_ prefix.
    /// </summary>
    static public bool usingRun_DEFAULT(){
        return usingRun == Option_Run_mode.Default;
    }
    static public bool usingRun_LOCAL(){
        return usingRun == Option_Run_mode.Local;
    }
    static public bool usingRun_FUNDA(){
        return usingRun == Option_Run_mode.Funda;
    }
    static public bool usingRun_EGYPT(){
        return usingRun == Option_Run_mode.Egypt;
    }
    static public bool usingRun_TAIKU(){
        return usingRun == Option_Run_mode.Taiou;
    }
    static public bool usingRun_NULE(){
        return usingRun == Option_Run_mode.Nule;
    }
    static public bool usingRun_SHILIB(){
        return usingRun == Option_Run_mode.Shill;
    }
    static public bool usingRun_LAB(){
        return usingRun == Option_Run_mode.Lab;
    }
    static public bool usingRun_PHP(){
        return usingRun == Option_Run_mode.Php;
    }
    static public bool NClient(){
        return usingRun == Option_Run_mode.NClient;
    }
    static public bool AllWifi(){
        return usingRun == Option_Run_mode.AllWifi;
    }

}

}
