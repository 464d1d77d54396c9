/*
 * Exposes a fixed set of text entries as read-only static string properties, and each property
 * forwards one fixed key to edStr.Inst.GetStr and returns whatever that call yields. A caller
 * reads a property such as MLString.TextBombName, the getter reaches edStr.Inst, and GetStr
 * receives the literal key. This part of the class keeps no fields or cached values, so every read
 * repeats the lookup. The getters depend on edStr.Inst being usable at the moment they are read,
 * and nothing in this part sets it up. Other parts of the partial class MLString may add further
 * members.
 */
using UnityEngine;

public partial class MLString
{
	/// <summary>
	/// Every property in this part carries the same MLAttribute arguments: Languages =
	/// LanguageType.All, an empty Example and Note, and Inline = false. New entries here follow the
	/// same pattern.
	/// </summary>
	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00603
	{
		get
		{
			// The returned string is not stored anywhere in MLString, so a second read calls
			// GetStr again. A caller that needs a value fixed across a span of work must keep its
			// own copy.
			return edStr.Inst.GetStr("Text00603");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00604
	{
		get
		{
			return edStr.Inst.GetStr("Text00604");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00605
	{
		get
		{
			return edStr.Inst.GetStr("Text00605");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00606
	{
		get
		{
			return edStr.Inst.GetStr("Text00606");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00607
	{
		get
		{
			return edStr.Inst.GetStr("Text00607");
		}
	}

	/// <summary>
	/// The numbered keys are not contiguous; for example, 00607 is followed by 00609 and 00612 by
	/// 00615. The numbers therefore give neither a position nor a count, and each entry is reached
	/// only by its exact key, never by arithmetic on the number.
	/// </summary>
	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00609
	{
		get
		{
			return edStr.Inst.GetStr("Text00609");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00612
	{
		get
		{
			return edStr.Inst.GetStr("Text00612");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00615
	{
		get
		{
			return edStr.Inst.GetStr("Text00615");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00618
	{
		get
		{
			return edStr.Inst.GetStr("Text00618");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00635
	{
		get
		{
			return edStr.Inst.GetStr("Text00635");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00642
	{
		get
		{
			return edStr.Inst.GetStr("Text00642");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00644
	{
		get
		{
			return edStr.Inst.GetStr("Text00644");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00645
	{
		get
		{
			return edStr.Inst.GetStr("Text00645");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00659
	{
		get
		{
			return edStr.Inst.GetStr("Text00659");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00660
	{
		get
		{
			return edStr.Inst.GetStr("Text00660");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00661
	{
		get
		{
			return edStr.Inst.GetStr("Text00661");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00662
	{
		get
		{
			return edStr.Inst.GetStr("Text00662");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00667
	{
		get
		{
			return edStr.Inst.GetStr("Text00667");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00672
	{
		get
		{
			return edStr.Inst.GetStr("Text00672");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00674
	{
		get
		{
			return edStr.Inst.GetStr("Text00674");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00675
	{
		get
		{
			return edStr.Inst.GetStr("Text00675");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00676
	{
		get
		{
			return edStr.Inst.GetStr("Text00676");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00677
	{
		get
		{
			return edStr.Inst.GetStr("Text00677");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00685
	{
		get
		{
			return edStr.Inst.GetStr("Text00685");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00686
	{
		get
		{
			return edStr.Inst.GetStr("Text00686");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00687
	{
		get
		{
			return edStr.Inst.GetStr("Text00687");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00689
	{
		get
		{
			return edStr.Inst.GetStr("Text00689");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00691
	{
		get
		{
			return edStr.Inst.GetStr("Text00691");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00692
	{
		get
		{
			return edStr.Inst.GetStr("Text00692");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00696
	{
		get
		{
			return edStr.Inst.GetStr("Text00696");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00697
	{
		get
		{
			return edStr.Inst.GetStr("Text00697");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00698
	{
		get
		{
			return edStr.Inst.GetStr("Text00698");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00699
	{
		get
		{
			return edStr.Inst.GetStr("Text00699");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00700
	{
		get
		{
			return edStr.Inst.GetStr("Text00700");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00701
	{
		get
		{
			return edStr.Inst.GetStr("Text00701");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00702
	{
		get
		{
			return edStr.Inst.GetStr("Text00702");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00703
	{
		get
		{
			return edStr.Inst.GetStr("Text00703");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00705
	{
		get
		{
			return edStr.Inst.GetStr("Text00705");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00706
	{
		get
		{
			return edStr.Inst.GetStr("Text00706");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00711
	{
		get
		{
			return edStr.Inst.GetStr("Text00711");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00712
	{
		get
		{
			return edStr.Inst.GetStr("Text00712");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00713
	{
		get
		{
			return edStr.Inst.GetStr("Text00713");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00715
	{
		get
		{
			return edStr.Inst.GetStr("Text00715");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00720
	{
		get
		{
			return edStr.Inst.GetStr("Text00720");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00721
	{
		get
		{
			return edStr.Inst.GetStr("Text00721");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00722
	{
		get
		{
			return edStr.Inst.GetStr("Text00722");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00723
	{
		get
		{
			return edStr.Inst.GetStr("Text00723");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00724
	{
		get
		{
			return edStr.Inst.GetStr("Text00724");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00731
	{
		get
		{
			return edStr.Inst.GetStr("Text00731");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00732
	{
		get
		{
			return edStr.Inst.GetStr("Text00732");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00733
	{
		get
		{
			return edStr.Inst.GetStr("Text00733");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00737
	{
		get
		{
			return edStr.Inst.GetStr("Text00737");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00738
	{
		get
		{
			return edStr.Inst.GetStr("Text00738");
		}
	}

	/// <summary>
	/// The named entries start here. Digits sort before letters, so the numbered keys come first,
	/// and the named keys follow in alphabetical order regardless of letter case. For example,
	/// TextAlreadyFinished, TextalreadyGetFundReward and TextAlreadyHasBOSS sit in that order
	/// because the comparison ignores case.
	/// </summary>
	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextAllBallonReward
	{
		get
		{
			return edStr.Inst.GetStr("TextAllBallonReward");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextAlreadyFinished
	{
		get
		{
			return edStr.Inst.GetStr("TextAlreadyFinished");
		}
	}

	/// <summary>
	/// The lowercase "a" after "Text" appears in both the property name and the key literal. C#
	/// identifiers are case-sensitive, so a property differing only in that letter would be a
	/// separate member. The key passed to GetStr keeps the same casing as the name.
	/// </summary>
	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextalreadyGetFundReward
	{
		get
		{
			return edStr.Inst.GetStr("TextalreadyGetFundReward");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextAlreadyHasBOSS
	{
		get
		{
			return edStr.Inst.GetStr("TextAlreadyHasBOSS");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextAlreadyManJi
	{
		get
		{
			return edStr.Inst.GetStr("TextAlreadyManJi");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextAlreadyMaxLevel
	{
		get
		{
			return edStr.Inst.GetStr("TextAlreadyMaxLevel");
		}
	}

	/// <summary>
	/// This name starts with a lowercase "t", unlike most entries, and its key literal uses exactly
	/// the same casing. Callers must spell it textAnotherConnectLost for the code to compile.
	/// </summary>
	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string textAnotherConnectLost
	{
		get
		{
			return edStr.Inst.GetStr("textAnotherConnectLost");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextAutoChoose
	{
		get
		{
			return edStr.Inst.GetStr("TextAutoChoose");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBallonGas
	{
		get
		{
			return edStr.Inst.GetStr("TextBallonGas");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBallonLevel
	{
		get
		{
			return edStr.Inst.GetStr("TextBallonLevel");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBaochiJJ
	{
		get
		{
			return edStr.Inst.GetStr("TextBaochiJJ");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBaoshi
	{
		get
		{
			return edStr.Inst.GetStr("TextBaoshi");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBattleIng
	{
		get
		{
			return edStr.Inst.GetStr("TextBattleIng");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBattlePrepareGroup
	{
		get
		{
			return edStr.Inst.GetStr("TextBattlePrepareGroup");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBenZhouJiFenSaiShangWeiKaiQi
	{
		get
		{
			return edStr.Inst.GetStr("TextBenZhouJiFenSaiShangWeiKaiQi");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBenzhouPaihang
	{
		get
		{
			return edStr.Inst.GetStr("TextBenzhouPaihang");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBlood
	{
		get
		{
			return edStr.Inst.GetStr("TextBlood");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBlowBallon
	{
		get
		{
			return edStr.Inst.GetStr("TextBlowBallon");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBlowBallonHelpTips
	{
		get
		{
			return edStr.Inst.GetStr("TextBlowBallonHelpTips");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBlowBallonPercent
	{
		get
		{
			return edStr.Inst.GetStr("TextBlowBallonPercent");
		}
	}

	/// <summary>
	/// TextBlowTip1 through TextBlowTip6 are six independent properties numbered from 1, with no
	/// indexer or array behind them. A caller that picks a tip by number must map the number to a
	/// property itself, for example with a switch from 1 to 6.
	/// </summary>
	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBlowTip1
	{
		get
		{
			return edStr.Inst.GetStr("TextBlowTip1");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBlowTip2
	{
		get
		{
			return edStr.Inst.GetStr("TextBlowTip2");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBlowTip3
	{
		get
		{
			return edStr.Inst.GetStr("TextBlowTip3");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBlowTip4
	{
		get
		{
			return edStr.Inst.GetStr("TextBlowTip4");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBlowTip5
	{
		get
		{
			return edStr.Inst.GetStr("TextBlowTip5");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBlowTip6
	{
		get
		{
			return edStr.Inst.GetStr("TextBlowTip6");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBlueGonghuiXliansha
	{
		get
		{
			return edStr.Inst.GetStr("TextBlueGonghuiXliansha");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBombCD
	{
		get
		{
			return edStr.Inst.GetStr("TextBombCD");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBombInCD
	{
		get
		{
			return edStr.Inst.GetStr("TextBombInCD");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBombMoney
	{
		get
		{
			return edStr.Inst.GetStr("TextBombMoney");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBombName
	{
		get
		{
			return edStr.Inst.GetStr("TextBombName");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBossDreamHelpTip
	{
		get
		{
			return edStr.Inst.GetStr("TextBossDreamHelpTip");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBossDreaming
	{
		get
		{
			return edStr.Inst.GetStr("TextBossDreaming");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBossDreamLocked
	{
		get
		{
			return edStr.Inst.GetStr("TextBossDreamLocked");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBossDreamReward
	{
		get
		{
			return edStr.Inst.GetStr("TextBossDreamReward");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBOSSRecord
	{
		get
		{
			return edStr.Inst.GetStr("TextBOSSRecord");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBOSSReward
	{
		get
		{
			return edStr.Inst.GetStr("TextBOSSReward");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBOSSRunAway
	{
		get
		{
			return edStr.Inst.GetStr("TextBOSSRunAway");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBtnSetting
	{
		get
		{
			return edStr.Inst.GetStr("TextBtnSetting");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextBuyGiftResponse
	{
		get
		{
			return edStr.Inst.GetStr("TextBuyGiftResponse");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextCallSettingTip
	{
		get
		{
			return edStr.Inst.GetStr("TextCallSettingTip");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextCallShopTip
	{
		get
		{
			return edStr.Inst.GetStr("TextCallShopTip");
		}
	}

	/// <summary>
	/// TextCallShopTip2 is its own key. The unsuffixed TextCallShopTip above it is a separate
	/// entry, not a tip numbered 1.
	/// </summary>
	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextCallShopTip2
	{
		get
		{
			return edStr.Inst.GetStr("TextCallShopTip2");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextCancelAntoChoose
	{
		get
		{
			return edStr.Inst.GetStr("TextCancelAntoChoose");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextCannotAtkSelfUnionCar
	{
		get
		{
			return edStr.Inst.GetStr("TextCannotAtkSelfUnionCar");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextCannotEcgOtherUnionCar
	{
		get
		{
			return edStr.Inst.GetStr("TextCannotEcgOtherUnionCar");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextChaKanJiangLi
	{
		get
		{
			return edStr.Inst.GetStr("TextChaKanJiangLi");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextChargeType
	{
		get
		{
			return edStr.Inst.GetStr("TextChargeType");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextCombineSuccess
	{
		get
		{
			return edStr.Inst.GetStr("TextCombineSuccess");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextCreateDays
	{
		get
		{
			return edStr.Inst.GetStr("TextCreateDays");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextCrusadeCurrentWave
	{
		get
		{
			return edStr.Inst.GetStr("TextCrusadeCurrentWave");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string textCrusadeDiffEnter
	{
		get
		{
			return edStr.Inst.GetStr("textCrusadeDiffEnter");
		}
	}


	/// <summary>
	/// textCrusadeDiffTitle0 to textCrusadeDiffTitle2 are three separate properties with a
	/// zero-based suffix, unlike the one-based TextBlowTip series. A caller mapping an index to
	/// these must start at 0, so index 2 selects textCrusadeDiffTitle2.
	/// </summary>
	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string textCrusadeDiffTitle0
	{
		get
		{
			return edStr.Inst.GetStr("textCrusadeDiffTitle0");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string textCrusadeDiffTitle1
	{
		get
		{
			return edStr.Inst.GetStr("textCrusadeDiffTitle1");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string textCrusadeDiffTitle2
	{
		get
		{
			return edStr.Inst.GetStr("textCrusadeDiffTitle2");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextCrusadeEnemyConfirm
	{
		get
		{
			return edStr.Inst.GetStr("TextCrusadeEnemyConfirm");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextCrusadeGoSweep
	{
		get
		{
			return edStr.Inst.GetStr("TextCrusadeGoSweep");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string textCrusadeMarchGo
	{
		get
		{
			return edStr.Inst.GetStr("textCrusadeMarchGo");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string textCrusadeMarchHint3
	{
		get
		{
			return edStr.Inst.GetStr("textCrusadeMarchHint3");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string textCrusadeMarchHint4
	{
		get
		{
			return edStr.Inst.GetStr("textCrusadeMarchHint4");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string textCrusadeMarchSweep
	{
		get
		{
			return edStr.Inst.GetStr("textCrusadeMarchSweep");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextCrusadeNOSweep
	{
		get
		{
			return edStr.Inst.GetStr("TextCrusadeNOSweep");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string textCrusadeShopHint
	{
		get
		{
			return edStr.Inst.GetStr("textCrusadeShopHint");
		}
	}


	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string textCrusadeShopHintLeft
	{
		get
		{
			return edStr.Inst.GetStr("textCrusadeShopHintLeft");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string textCrusadeShopHintRight
	{
		get
		{
			return edStr.Inst.GetStr("textCrusadeShopHintRight");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string textCrusadeShopIntro
	{
		get
		{
			return edStr.Inst.GetStr("textCrusadeShopIntro");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string textCrusadeShopName
	{
		get
		{
			return edStr.Inst.GetStr("textCrusadeShopName");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextCrusadeSweepGem
	{
		get
		{
			return edStr.Inst.GetStr("TextCrusadeSweepGem");
		}
	}


	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextCurrentLevelGrowthTarget
	{
		get
		{
			return edStr.Inst.GetStr("TextCurrentLevelGrowthTarget");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextDailyReceived
	{
		get
		{
			return edStr.Inst.GetStr("TextDailyReceived");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Textdakong
	{
		get
		{
			return edStr.Inst.GetStr("Textdakong");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextDaojishi
	{
		get
		{
			return edStr.Inst.GetStr("TextDaojishi");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextDaYingjie
	{
		get
		{
			return edStr.Inst.GetStr("TextDaYingjie");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextDeJingjiBi
	{
		get
		{
			return edStr.Inst.GetStr("TextDeJingjiBi");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextDeRongyuBi
	{
		get
		{
			return edStr.Inst.GetStr("TextDeRongyuBi");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextDetiaoBi
	{
		get
		{
			return edStr.Inst.GetStr("TextDetiaoBi");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextDiFangCheYiDaoDa
	{
		get
		{
			return edStr.Inst.GetStr("TextDiFangCheYiDaoDa");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextDiJiDaoDiJi
	{
		get
		{
			return edStr.Inst.GetStr("TextDiJiDaoDiJi");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextECouragement
	{
		get
		{
			return edStr.Inst.GetStr("TextECouragement");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextElfCounterBoss
	{
		get
		{
			return edStr.Inst.GetStr("TextElfCounterBoss");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextEnemyLimitReceive
	{
		get
		{
			return edStr.Inst.GetStr("TextEnemyLimitReceive");
		}
	}

	/// <summary>
	/// This entry sits before TextEquipBreak because the underscore compares lower than any
	/// lowercase letter when names are ordered ignoring case. Under a comparison that maps letters
	/// to uppercase instead, the order would flip.
	/// </summary>
	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextEquip_StarUpHelp
	{
		get
		{
			return edStr.Inst.GetStr("TextEquip_StarUpHelp");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextEquipBreak
	{
		get
		{
			return edStr.Inst.GetStr("TextEquipBreak");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextEquipBreakBtn
	{
		get
		{
			return edStr.Inst.GetStr("TextEquipBreakBtn");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextEquipBreakReward
	{
		get
		{
			return edStr.Inst.GetStr("TextEquipBreakReward");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextEquipBreakTip
	{
		get
		{
			return edStr.Inst.GetStr("TextEquipBreakTip");
		}
	}
	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextEquipNew_Enchase
	{
		get
		{
			return edStr.Inst.GetStr("TextEquipNew_Enchase");
		}
	}

	/// <summary>
	/// The TextEquipNew_ entries share a prefix but are unrelated lookups. Each passes its full
	/// name, underscore included, as the key.
	/// </summary>
	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextEquipNew_StarUp
	{
		get
		{
			return edStr.Inst.GetStr("TextEquipNew_StarUp");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextEquipNew_Strength
	{
		get
		{
			return edStr.Inst.GetStr("TextEquipNew_Strength");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextEquipNew_Wash
	{
		get
		{
			return edStr.Inst.GetStr("TextEquipNew_Wash");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextEquipStarUpLimit
	{
		get
		{
			return edStr.Inst.GetStr("TextEquipStarUpLimit");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextFenXiangChengGong
	{
		get
		{
			return edStr.Inst.GetStr("TextFenXiangChengGong");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextFenXiangShiBai
	{
		get
		{
			return edStr.Inst.GetStr("TextFenXiangShiBai");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextFinishAllTaskCanReward
	{
		get
		{
			return edStr.Inst.GetStr("TextFinishAllTaskCanReward");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextFirstBladeReward
	{
		get
		{
			return edStr.Inst.GetStr("TextFirstBladeReward");
		}
	}

	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextFishJifenReward
	{
		get
		{
			return edStr.Inst.GetStr("TextFishJifenReward");
		}
	}

	/// <summary>
	/// This is the last property in this part of the class. Because MLString is partial, a property
	/// with the same name declared in another part would stop the build with a duplicate-member
	/// error, so new keys must be unique across all parts.
	/// </summary>
	[MLAttribute (Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextFishPaihang
	{
		get
		{
			return edStr.Inst.GetStr("TextFishPaihang");
		}
	}
}
