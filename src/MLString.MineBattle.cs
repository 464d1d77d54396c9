public partial class MLString
{
  /// <summary>
  /// Every property in this class has the same shape: a static, read-only getter with the same
  /// MLAttribute values, whose only work is to ask the shared edStr.Inst for the string stored
  /// under the property's own name. No value is kept in this class, so each read calls GetStr again
  /// and returns whatever that lookup gives at that moment.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string GoldRushTimes
  {
    get
    {
      // nameof turns the identifier into the literal text "GoldRushTimes" at compile time, so the
      // key cannot drift from the property name. The flip side is that renaming the property also
      // renames the key, and the string data must then hold an entry under the new name.
      return edStr.Inst.GetStr(nameof (GoldRushTimes));
    }
  }

  /// <summary>
  /// The key is the identifier exactly as written, so here it is all lower case, while the next
  /// property ends in capitals. nameof keeps casing, so "gonghuibi" and "gonghuiBOSS" differ in
  /// case as well as in length.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string gonghuibi
  {
    get
    {
      return edStr.Inst.GetStr(nameof (gonghuibi));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string gonghuiBOSS
  {
    get
    {
      // The upper-case tail is part of the text passed, so the call is GetStr("gonghuiBOSS").
      // Whether a differently cased key would also match is up to GetStr, not this getter.
      return edStr.Inst.GetStr(nameof (gonghuiBOSS));
    }
  }

  /// <summary>
  /// This property and the next share the long prefix gonghuirenshubuzunounion and differ only in
  /// their last word.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string gonghuirenshubuzunounionmine
  {
    get
    {
      // If this property is copied to make a new one and only the property name is changed, the
      // nameof argument still points here. The new property would then read this same string,
      // because the key comes from the identifier inside nameof, not from the enclosing property.
      return edStr.Inst.GetStr(nameof (gonghuirenshubuzunounionmine));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string gonghuirenshubuzunounionwar
  {
    get
    {
      // The key is "gonghuirenshubuzunounionwar". The whole identifier is used, not just the
      // shared part, so this entry and the one above stay separate.
      return edStr.Inst.GetStr(nameof (gonghuirenshubuzunounionwar));
    }
  }

  /// <summary>
  /// This identifier starts with a capital G, while gonghuizhanyijieshu further down starts with a
  /// lower-case g. Each getter passes its own casing unchanged.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Gonghuizhandengjibuzu
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Gonghuizhandengjibuzu));
    }
  }

  /// <summary>
  /// GongHuiZhanShengLi and GongHuiZhanShengLi_LingJiang are two keys. The underscore and suffix
  /// belong to the second key, and nothing here joins them.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string GongHuiZhanShengLi
  {
    get
    {
      return edStr.Inst.GetStr(nameof (GongHuiZhanShengLi));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string GongHuiZhanShengLi_LingJiang
  {
    get
    {
      // Returns the entry for "GongHuiZhanShengLi_LingJiang" as GetStr hands it back. No
      // formatting or substitution is done on the way out.
      return edStr.Inst.GetStr(nameof (GongHuiZhanShengLi_LingJiang));
    }
  }

  /// <summary>
  /// GongHuiZhanShiBai and its _LingJiang partner follow the same base-plus-suffix pairing as the
  /// ShengLi pair above. Each is looked up under its full identifier.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string GongHuiZhanShiBai
  {
    get
    {
      return edStr.Inst.GetStr(nameof (GongHuiZhanShiBai));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string GongHuiZhanShiBai_LingJiang
  {
    get
    {
      return edStr.Inst.GetStr(nameof (GongHuiZhanShiBai_LingJiang));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string GongHuiZhanShuangBai
  {
    get
    {
      // Uses the key "GongHuiZhanShuangBai". Like the others, it takes no arguments, so the
      // returned text is whatever is stored for that key.
      return edStr.Inst.GetStr(nameof (GongHuiZhanShuangBai));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string gonghuizhanyijieshu
  {
    get
    {
      return edStr.Inst.GetStr(nameof (gonghuizhanyijieshu));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string GotoAlmech
  {
    get
    {
      return edStr.Inst.GetStr(nameof (GotoAlmech));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string harddifftimes
  {
    get
    {
      return edStr.Inst.GetStr(nameof (harddifftimes));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string HardModel
  {
    get
    {
      return edStr.Inst.GetStr(nameof (HardModel));
    }
  }

  /// <summary>
  /// The digits belong to the identifier, so the key is the fixed text "HardModelneedpass35". They
  /// are not a parameter; the getter does no formatting and returns GetStr's result as is.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string HardModelneedpass35
  {
    get
    {
      // Because nameof is evaluated by the compiler, this call always passes the same constant
      // string. A typo in the argument would fail to compile rather than produce a wrong key at
      // run time.
      return edStr.Inst.GetStr(nameof (HardModelneedpass35));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string herostagenoready
  {
    get
    {
      return edStr.Inst.GetStr(nameof (herostagenoready));
    }
  }

  /// <summary>
  /// The underscore is kept, so the key is "hit_level". The other snake-case properties, such as
  /// life_rate, magic_atk_rate and magic_def_rate, work the same way.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string hit_level
  {
    get
    {
      return edStr.Inst.GetStr(nameof (hit_level));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string hujiatextlong
  {
    get
    {
      return edStr.Inst.GetStr(nameof (hujiatextlong));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string HumanRace
  {
    get
    {
      return edStr.Inst.GetStr(nameof (HumanRace));
    }
  }

  /// <summary>
  /// HuoDeGongHuiGongXian, HuoDeJinBi and HuoDeShiQi share the HuoDe prefix but are three separate
  /// lookups. Changing one leaves the others untouched.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string HuoDeGongHuiGongXian
  {
    get
    {
      return edStr.Inst.GetStr(nameof (HuoDeGongHuiGongXian));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string HuoDeJinBi
  {
    get
    {
      return edStr.Inst.GetStr(nameof (HuoDeJinBi));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string HuoDeShiQi
  {
    get
    {
      return edStr.Inst.GetStr(nameof (HuoDeShiQi));
    }
  }

  /// <summary>
  /// huodong and huodong_limitbuy_times are distinct keys. The longer one is not built from the
  /// shorter one at run time; each passes its own full identifier.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string huodong
  {
    get
    {
      return edStr.Inst.GetStr(nameof (huodong));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string huodong_limitbuy_times
  {
    get
    {
      return edStr.Inst.GetStr(nameof (huodong_limitbuy_times));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string ifchangeunionname
  {
    get
    {
      return edStr.Inst.GetStr(nameof (ifchangeunionname));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Inactive
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Inactive));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string InviteFriendLackLimit
  {
    get
    {
      return edStr.Inst.GetStr(nameof (InviteFriendLackLimit));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string InviteTimesOut
  {
    get
    {
      return edStr.Inst.GetStr(nameof (InviteTimesOut));
    }
  }

  /// <summary>
  /// The key is "jijic", and the next property's key is "jijingbuzaishijiannei". They share the
  /// leading letters but otherwise have nothing in common in this code.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string jijic
  {
    get
    {
      return edStr.Inst.GetStr(nameof (jijic));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string jijingbuzaishijiannei
  {
    get
    {
      return edStr.Inst.GetStr(nameof (jijingbuzaishijiannei));
    }
  }

  /// <summary>
  /// The key is the all-capitals text "JLTZ", passed as written.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string JLTZ
  {
    get
    {
      return edStr.Inst.GetStr(nameof (JLTZ));
    }
  }

  /// <summary>
  /// The key is this exact spelling, "Konwn". Changing the spelling of the identifier changes the
  /// key sent to GetStr, so the stored entry would have to change with it.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Konwn
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Konwn));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string kuangjingbuzu
  {
    get
    {
      return edStr.Inst.GetStr(nameof (kuangjingbuzu));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string kunnanguanka
  {
    get
    {
      return edStr.Inst.GetStr(nameof (kunnanguanka));
    }
  }

  /// <summary>
  /// LackofGold, LackofLevel and LackofMat share a prefix with a lower-case "of". LackTransferCard
  /// has no "of". Each key is its own identifier text.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LackofGold
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LackofGold));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LackofLevel
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LackofLevel));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LackofMat
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LackofMat));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LackTransferCard
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LackTransferCard));
    }
  }

  /// <summary>
  /// As with Konwn, the identifier lainxumeitianjiangli is the key character for character. Any
  /// rename has to be matched in the stored strings.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string lainxumeitianjiangli
  {
    get
    {
      return edStr.Inst.GetStr(nameof (lainxumeitianjiangli));
    }
  }

  /// <summary>
  /// Because this class caches nothing, any change in what GetStr returns, for this key or any
  /// other, shows up on the next read of the property.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Language_Change
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Language_Change));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LevelTooLowToGetGift
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LevelTooLowToGetGift));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string levelunionacademydonate
  {
    get
    {
      return edStr.Inst.GetStr(nameof (levelunionacademydonate));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string life_rate
  {
    get
    {
      return edStr.Inst.GetStr(nameof (life_rate));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string lifetextlong
  {
    get
    {
      return edStr.Inst.GetStr(nameof (lifetextlong));
    }
  }

  /// <summary>
  /// The key carries four-digit zero padding, so nameof gives "LoadingTip0001", not "LoadingTip1".
  /// Code that wanted to build a tip key from a number would need the same padding: for 7,
  /// "LoadingTip" + 7.ToString("D4") gives "LoadingTip0007", the same text nameof produces in
  /// LoadingTip0007's getter.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0001
  {
    get
    {
      // Each tip in the LoadingTip series is a separate property with its own constant key.
      // Picking one is a choice of property name, not a computed index.
      return edStr.Inst.GetStr(nameof (LoadingTip0001));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0002
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0002));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0003
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0003));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0004
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0004));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0005
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0005));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0006
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0006));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0007
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0007));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0008
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0008));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0009
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0009));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0010
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0010));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0011
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0011));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0012
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0012));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0013
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0013));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0014
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0014));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0015
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0015));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0016
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0016));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0017
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0017));
    }
  }

  /// <summary>
  /// The key is "LoadingTip0019". The padded form keeps the key at four digits, as with every
  /// LoadingTip identifier here.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0019
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0019));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0020
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0020));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0021
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0021));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0022
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0022));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0023
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0023));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0024
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0024));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0025
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0025));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0026
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0026));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0027
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0027));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0028
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0028));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0029
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0029));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0030
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0030));
    }
  }

  /// <summary>
  /// Looks up "LoadingTip0033" and returns the result unchanged.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0033
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0033));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0034
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0034));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0035
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0035));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0036
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0036));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0037
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0037));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0038
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0038));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0039
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0039));
    }
  }

  /// <summary>
  /// The key is "LoadingTip0041", with the same padding rule as the rest of the series.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0041
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0041));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0042
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0042));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0043
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0043));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0044
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0044));
    }
  }

  /// <summary>
  /// LoadingTip0045 is the highest-numbered tip property in this class. It uses the same pattern as
  /// the others.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string LoadingTip0045
  {
    get
    {
      return edStr.Inst.GetStr(nameof (LoadingTip0045));
    }
  }

  /// <summary>
  /// Unlike the LoadingTip keys, this series uses an unpadded digit. The keys run
  /// "lockhardchapter1" to "lockhardchapter3", and a key built from a chapter number n would be
  /// "lockhardchapter" + n with no leading zeros.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string lockhardchapter1
  {
    get
    {
      return edStr.Inst.GetStr(nameof (lockhardchapter1));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string lockhardchapter2
  {
    get
    {
      return edStr.Inst.GetStr(nameof (lockhardchapter2));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string lockhardchapter3
  {
    get
    {
      return edStr.Inst.GetStr(nameof (lockhardchapter3));
    }
  }

  /// <summary>
  /// The underscore stays in the key "Login_Query".
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Login_Query
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Login_Query));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string magic_atk_rate
  {
    get
    {
      return edStr.Inst.GetStr(nameof (magic_atk_rate));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string magic_def_rate
  {
    get
    {
      return edStr.Inst.GetStr(nameof (magic_def_rate));
    }
  }

  /// <summary>
  /// The digits and letters in magicboxless60s are all plain key text. The getter does no parsing
  /// or formatting of the "60".
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string magicboxless60s
  {
    get
    {
      return edStr.Inst.GetStr(nameof (magicboxless60s));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string maincardtitle
  {
    get
    {
      return edStr.Inst.GetStr(nameof (maincardtitle));
    }
  }

  /// <summary>
  /// mapdifficultye, mapdifficultyh and mapdifficultyv differ only in their last letter. Each
  /// getter must keep its own letter inside nameof, or two of them would read the same entry.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string mapdifficultye
  {
    get
    {
      return edStr.Inst.GetStr(nameof (mapdifficultye));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string mapdifficultyh
  {
    get
    {
      return edStr.Inst.GetStr(nameof (mapdifficultyh));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string mapdifficultyv
  {
    get
    {
      // Returns the entry for "mapdifficultyv".
      return edStr.Inst.GetStr(nameof (mapdifficultyv));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string matchboxlefttitle
  {
    get
    {
      return edStr.Inst.GetStr(nameof (matchboxlefttitle));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string matchfirstclick
  {
    get
    {
      return edStr.Inst.GetStr(nameof (matchfirstclick));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Matching
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Matching));
    }
  }

  /// <summary>
  /// MatchShopName and MatchShopText form a Name/Text pair, as do MineBattleShopName and
  /// MineBattleShopText further down. Each of the four is its own key.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MatchShopName
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MatchShopName));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MatchShopText
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MatchShopText));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MaxLevel
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MaxLevel));
    }
  }

  /// <summary>
  /// The key is "MeiyouKaiqi" in mixed case, passed unchanged.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MeiyouKaiqi
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MeiyouKaiqi));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MemberBeRobedTip
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MemberBeRobedTip));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string middleskill
  {
    get
    {
      return edStr.Inst.GetStr(nameof (middleskill));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string mijingguanka
  {
    get
    {
      return edStr.Inst.GetStr(nameof (mijingguanka));
    }
  }

  /// <summary>
  /// From here the Mine_ properties use an underscore after the prefix, and MineBattle and MineWar
  /// properties further down do not. nameof keeps that difference, so "Mine_Extend" and a
  /// hypothetical "MineExtend" would be different keys.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_ActivityDesc
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_ActivityDesc));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_CannotExtend
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_CannotExtend));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_CannotOccupyMineProtected
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_CannotOccupyMineProtected));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_CannotProtect
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_CannotProtect));
    }
  }

  /// <summary>
  /// Mine_CannotProtect and Mine_CannotProtectAgain are separate keys. The "Again" suffix is not
  /// added at run time; it is part of the second identifier.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_CannotProtectAgain
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_CannotProtectAgain));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_CannotSpeedUp
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_CannotSpeedUp));
    }
  }

  /// <summary>
  /// Mine_CannotSpeedUpAgain pairs with Mine_CannotSpeedUp in the same way the protect pair does.
  /// The two getters are independent.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_CannotSpeedUpAgain
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_CannotSpeedUpAgain));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_DuiShouBianHuan
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_DuiShouBianHuan));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_Extend
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_Extend));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_FangQiZhanLing
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_FangQiZhanLing));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_Fighting
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_Fighting));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_KaiCaiWanCheng
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_KaiCaiWanCheng));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_KuangYiMan
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_KuangYiMan));
    }
  }

  /// <summary>
  /// The key is the identifier as spelled, "Mine_MeiLingJianng", so it matches only an entry stored
  /// under that exact spelling.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_MeiLingJianng
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_MeiLingJianng));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_NoHero
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_NoHero));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_Protect
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_Protect));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_Protecting
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_Protecting));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_ProtectTip
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_ProtectTip));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_QianWangDuoKuang
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_QianWangDuoKuang));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_SheZhiZhenRong
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_SheZhiZhenRong));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_SpeedUpTip
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_SpeedUpTip));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_WeiKaiCai
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_WeiKaiCai));
    }
  }

  /// <summary>
  /// The key includes the whole suffix, "Mine_WeiKaiCai_XianZhanKuang", which keeps it separate
  /// from Mine_WeiKaiCai above.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_WeiKaiCai_XianZhanKuang
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_WeiKaiCai_XianZhanKuang));
    }
  }

  /// <summary>
  /// Mine_YanChang and Mine_YanChanngShiJian are spelled differently in their middle letters. The
  /// second key has "Chann", and each getter passes its own spelling.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_YanChang
  {
    get
    {
      return edStr.Inst.GetStr(nameof (Mine_YanChang));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string Mine_YanChanngShiJian
  {
    get
    {
      // Looks up "Mine_YanChanngShiJian" with the double n exactly as in the identifier.
      return edStr.Inst.GetStr(nameof (Mine_YanChanngShiJian));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineBattleHelp
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineBattleHelp));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineBattleShopName
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineBattleShopName));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineBattleShopText
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineBattleShopText));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineBattleTip
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineBattleTip));
    }
  }

  /// <summary>
  /// MineLevel1 through MineLevel5 use one unpadded digit. Level 3, for example, maps to the key
  /// "MineLevel3" in its getter. The five keys are fixed, and there is no key here for a level
  /// outside 1 to 5.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineLevel1
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineLevel1));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineLevel2
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineLevel2));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineLevel3
  {
    get
    {
      // Returns the text for "MineLevel3". The digit is constant key text, not a value passed in.
      return edStr.Inst.GetStr(nameof (MineLevel3));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineLevel4
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineLevel4));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineLevel5
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineLevel5));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineWarLevelTitle
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineWarLevelTitle));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineWarRankReward
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineWarRankReward));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineWarRankTitle
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineWarRankTitle));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineWarRewardTip
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineWarRewardTip));
    }
  }

  /// <summary>
  /// MineWarRewardTitle1 and MineWarRewardTitle2 differ only in their final digit, so the nameof
  /// argument in each getter must keep the right digit.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineWarRewardTitle1
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineWarRewardTitle1));
    }
  }

  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineWarRewardTitle2
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineWarRewardTitle2));
    }
  }

  /// <summary>
  /// MineWarScoreRank is the last property in this part of MLString. It ends the class with the
  /// same nameof-keyed lookup as every property before it.
  /// </summary>
  [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
  public static string MineWarScoreRank
  {
    get
    {
      return edStr.Inst.GetStr(nameof (MineWarScoreRank));
    }
  }
}
