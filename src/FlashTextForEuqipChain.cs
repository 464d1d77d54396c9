/*
 * Builds the floating text that reports equipment chain bonus changes on a card. A Create overload
 * snapshots the current chain row for each tracked relation type and the card's fight point. Once
 * the equipment has changed, UpdateChainAfter recomputes each row with GetEuqipChain and adds rows
 * for chains that rose, dropped, appeared or were lost. GetEuqipChain scores the card's six items,
 * and the ALL type is scored from the other four types' points.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlashTextForEuqipChain : FlashText
{
	/// <summary>
	/// Used only to size the snapshot list in the multi-type Create; GetEuqipChain compares the
	/// item count against its own literal 6.
	/// </summary>
	private const int EQUIP_CHAIN_NUMBER = 6;
	/// <summary>
	/// Relation types that UpdateChainAfter re-evaluates; each is matched to its snapshot in chains
	/// by type, not by position.
	/// </summary>
	private List<EquipRelationType> chainList;
	private System.Action animationTrigger;
	/// <summary>
	/// Chain rows captured before the change; a type with no qualifying row is absent, which
	/// UpdateChainAfter treats as having had no chain.
	/// </summary>
	private List<Card2pb.EquipChain> chains;

	public FlashTextForEuqipChain ()
	{
	}
	/// <summary>
	/// Call this before the equipment change is applied to uc, because UpdateChainAfter compares
	/// against what is captured here. Example: t = STAR gives chainList [STAR, ALL], while t = ALL
	/// gives just [ALL].
	/// </summary>
	public static FlashTextForEuqipChain Create (Transform refObject, UserCardData uc, EquipRelationType t)
	{
		FlashTextForEuqipChain _flashText = FlashText.Create<FlashTextForEuqipChain> (refObject);
		_flashText.chains = new List<Card2pb.EquipChain> (1);
		Card2pb.EquipChain _chain = FlashTextForEuqipChain.GetEuqipChain (uc, t);
		if (_chain != null) {	
			_flashText.chains.Add (_chain);
		}

		// The ALL chain is derived from the other four types' points, so a change to any one type
		// can shift it. Its old value is snapshotted too, and it is rechecked later along with t.
		if (t != EquipRelationType.ALL) {	
			Card2pb.EquipChain _allChain = FlashTextForEuqipChain.GetEuqipChain (uc, EquipRelationType.ALL);
			if (_allChain != null) {	
				_flashText.chains.Add (_allChain);
			}
		}

		_flashText.uc = uc;
		_flashText.chainList = new List<EquipRelationType> ();
		_flashText.chainList.Add (t);
		if (t != EquipRelationType.ALL) {
			_flashText.chainList.Add (EquipRelationType.ALL);
		}
		_flashText.old_fightpoint = uc.FightPoint;
		return _flashText;
	}
	
	/// <summary>
	/// Writes AnimationTrigger into the caller's delegate, so the caller decides when Run is
	/// invoked.
	/// </summary>
	public static FlashTextForEuqipChain Create (Transform refObject, UserCardData uc, EquipRelationType t, ref System.Action afterAnimationFinish)
	{
		FlashTextForEuqipChain _flashText = FlashTextForEuqipChain.Create (refObject, uc, t);		
		afterAnimationFinish = _flashText.AnimationTrigger;
		return _flashText;
	}
	/// <summary>
	/// ALL is not added automatically here. chainList holds the caller's list reference, so later
	/// edits to that list change what UpdateChainAfter checks.
	/// </summary>
	public static FlashTextForEuqipChain Create (Transform refObject, UserCardData uc, List<EquipRelationType> types, ref System.Action afterAnimationFinish)
	{
		FlashTextForEuqipChain _flashText = FlashText.Create<FlashTextForEuqipChain> (refObject);
		_flashText.chains = new List<Card2pb.EquipChain> (FlashTextForEuqipChain.EQUIP_CHAIN_NUMBER);
		for (int i = 0; i < types.Count; ++i) {	
			Card2pb.EquipChain _chain = FlashTextForEuqipChain.GetEuqipChain (uc, types [i]);
			if (_chain != null) {	
				_flashText.chains.Add (_chain);
			}
		}
	
		_flashText.uc = uc;
	
		_flashText.chainList = types;
		_flashText.old_fightpoint = uc.FightPoint;
		afterAnimationFinish = _flashText.AnimationTrigger;
		return _flashText;
	}
	public void UpdateChainAfter ()
	{
		for (int i = 0; i < chainList.Count; ++i) {

			Card2pb.EquipChain _chain = GetEuqipChain (uc, chainList [i]);
			if (_chain != null) {
		
				Card2pb.EquipChain _oldChin = (chains == null) ? null : chains.Find (x => x.type == _chain.type);
				if (_oldChin == null) {
						
					AddInfo (FlashTextForEuqipChain.ChainTypeDesc ((EquipRelationType)_chain.type) + MLString.EquipRelationUp, 0f, 1f, "@");
				} else {
					string _relationdesc = FlashTextForEuqipChain.ChainTypeDesc ((EquipRelationType)_chain.type);
					if (_oldChin.@int < _chain.@int) {
						_relationdesc += MLString.EquipRelationUp;
						AddInfo (_relationdesc, 0f, 1f, "@");
					} else if (_oldChin.@int > _chain.@int) {
						_relationdesc += MLString.EquipRelationLow;
						AddInfo (_relationdesc, 1f, 0f, "@");
					}
				}

				List<string> equipchaindescs = FlashTextForEuqipChain.EquipChainDesc (uc, _chain.value_type);
				for (int j = 0; j < equipchaindescs.Count; ++j) {

					// Attribute rows run from the old @int (0 if there was no chain) to the new
					// one; an add_value of 1 shows no suffix, otherwise a percent sign is
					// appended.
					AddInfo (equipchaindescs [j], ((_oldChin == null) ? 0 : _oldChin.@int), _chain.@int, ((_chain.add_value == 1) ? string.Empty : "%"));
				}
			} else {
				// With no current row to take the type from, the snapshot is found by the tracked
				// type itself; if there is no snapshot either, nothing is added.
				Card2pb.EquipChain _oldChin = (chains == null) ? null : chains.Find (x => x.type == (int)chainList [i]);
				if (_oldChin != null) {	

					AddInfo (FlashTextForEuqipChain.ChainTypeDesc ((EquipRelationType)_oldChin.type) + MLString.EquipRelationLow,			
						1f, 0f, "@");
					List<string> equipchaindescs = FlashTextForEuqipChain.EquipChainDesc (uc, _oldChin.value_type);
					for (int j = 0; j < equipchaindescs.Count; ++j) {	
						AddInfo (equipchaindescs [j], _oldChin.@int, 0, (_oldChin.add_value == 1) ? string.Empty : "%");
					}
				}
			}
		}
	}
	void AnimationTrigger ()
	{
		Run ();
	}
	public static string ChainTypeDesc (EquipRelationType t)
	{
		if (t == EquipRelationType.STRENGTHEN) 
			return MLString.Text_PowerEquipStrenthen;
		if (t == EquipRelationType.QUALITY) 
			return MLString.EquipQuality;
		if (t == EquipRelationType.STAR) 
			return MLString.EquipStar;
		if (t == EquipRelationType.JEWEL)
			return MLString.TextBaoshi;
		if (t == EquipRelationType.ALL)
			return MLString.EquipAll;
	
		return string.Empty;
	}

	/// <summary>
	/// Maps a value_type key to stat labels. both_def gives two labels, and both_atk gives the
	/// label matching the card's attack type. A null or unknown key, or both_atk with a null card,
	/// gives an empty list.
	/// </summary>
	public static List<string> EquipChainDesc (UserCardData usercardata , string value_type)
	{
		List<string> _disdesc = new List<string> (2);
		if (value_type != null) {
			
			switch (value_type) {
			case "life":
				_disdesc.Add (MLString.lifetextlong);
				break;	
			case "crit":
				_disdesc.Add (MLString.Text00227);
				break;
		
			case "suck_level":
				_disdesc.Add (MLString.Text00234);
				break;

			case "attack_speed":
				_disdesc.Add (MLString.Text00229);		
				break;
			case "crit_hurt":
				_disdesc.Add (MLString.Text00228);
				break;
			case "both_atk":
				if (usercardata != null) {
					if (usercardata.Card.attack_type == (int)AttackType.Physic) {
						_disdesc.Add (MLString.wuatttextlong);
					} else if (usercardata.Card.attack_type == (int)AttackType.Magic) {
						_disdesc.Add (MLString.faatttextlong);
					} 
				}	
				break;	
			case "both_def":
				_disdesc.Add (MLString.hujiatextlong);
				_disdesc.Add (MLString.fakangtextlong);
				break;
			}
		}
		return _disdesc;
	
	}

	static public Card2pb.EquipChain GetEuqipChain (UserCardData usercardata, EquipRelationType relationtype)
	{
		List<UserEquipData> equips = usercardata.GetEquipmentsInCard ();
		if (equips == null || equips.Count < 6) {
			return null;
		}
		List<Card2pb.EquipChain> chains = GameInfoDatabase.info.equipChain.FindAll (x => x.type == (int)relationtype);
		// Rows are sorted highest level first, so each Find below returns the highest-level row
		// whose attribute threshold is at most the computed value. Example: levels 1, 2 and 3 with
		// thresholds 3, 6 and 9 and a value of 7 give the level-2 row; a value below 3 gives null.
		chains.Sort ((x, y) => {
			return x.level <= y.level ? (x.level < y.level ? 1 : 0) : -1;
		});

		// Sums the point values of the other four types, each recomputed here; a type with no
		// chain adds 0.
		if (relationtype == EquipRelationType.ALL) {	
			int point = 0;
			Card2pb.EquipChain _strengthen = FlashTextForEuqipChain.GetEuqipChain (usercardata, EquipRelationType.STRENGTHEN);
			Card2pb.EquipChain _quality = FlashTextForEuqipChain.GetEuqipChain (usercardata, EquipRelationType.QUALITY);
			Card2pb.EquipChain  _star = FlashTextForEuqipChain.GetEuqipChain (usercardata, EquipRelationType.STAR);
			Card2pb.EquipChain  _jewel = FlashTextForEuqipChain.GetEuqipChain (usercardata, EquipRelationType.JEWEL);
			
			if (_strengthen != null) {
				point += _strengthen.point;
			}
			if (_quality != null) {		
				point += _quality.point;
			}
			if (_star != null) {	
				point += _star.point;
			}
			if (_jewel != null) {	
				point += _jewel.point;
			}

			Card2pb.EquipChain chain = chains.Find (x => x.attribute <= point);
			return chain;
		}
		// Each of the four branches returns on the first pass of this loop; any other relation
		// type falls through to null.
		for (int i = 0; i < equips.Count; ++i) {
			if (relationtype == EquipRelationType.STRENGTHEN) {	
				// -1 means no value yet, so the first item seeds the minimum; the weakest item
				// sets the chain level.
				int min_strengthen = -1;
				for (int j = 0; j < equips.Count; ++j) {
					UserEquipData ue = equips [j];
					if (min_strengthen < 0 || ue.strengthen < min_strengthen) {
						min_strengthen = ue.strengthen;
					}
				}
				Card2pb.EquipChain chain = chains.Find (x => x.attribute <= min_strengthen);
				return chain;
			}
			if (relationtype == EquipRelationType.QUALITY) {		
				// Quality is the item's color plus its grade, again taking the lowest across the
				// items.
				int color = -1;
				for (int j = 0; j < equips.Count; ++j) {
					UserEquipData ue = equips [j];
					if (color < 0 || ue.Equip.color + ue.grade < color) {
						color = ue.Equip.color + ue.grade;
					}	
				}
				Card2pb.EquipChain chain = chains.Find (x => x.attribute <= color);
				return chain;
			}
			if (relationtype == EquipRelationType.STAR) {	
				int star = -1;
				for (int j = 0; j < equips.Count; ++j) {
					UserEquipData ue = equips [j];
					if (star < 0 || ue.star < star) {	
						star = ue.star;
					}
				}
				Card2pb.EquipChain chain = chains.Find (x => x.attribute <= star);
				return chain;
			}
			if (relationtype == EquipRelationType.JEWEL) {
				// Jewels are summed, not minimized: each jewel with an id above 0 that is found in
				// the database adds its quality. Example: six items with two quality-2 jewels each
				// give 24.
				int level = 0;
				for (int j = 0; j < equips.Count; ++j) {
					UserEquipData ue = equips [j];

					if (ue.jewel_1 > 0) {
						Card2pb.EquipJewel ej = GameInfoDatabase.FindJewel (ue.jewel_1);
						if (ej != null) {
							level += ej.quality;
						}
					}
					if (ue.jewel_2 > 0) {
						Card2pb.EquipJewel ej = GameInfoDatabase.FindJewel (ue.jewel_2);
						if (ej != null) {
							level += ej.quality;
						}
					}
					if (ue.jewel_3 > 0) {
						Card2pb.EquipJewel ej = GameInfoDatabase.FindJewel (ue.jewel_3);
						if (ej != null) {
							level += ej.quality;
						}
					}

					if (ue.jewel_4 > 0) {
						Card2pb.EquipJewel ej = GameInfoDatabase.FindJewel (ue.jewel_4);
						if (ej != null) {
							level += ej.quality;
						}
					}
				}

				Card2pb.EquipChain chain = chains.Find (x => x.attribute <= level);
				return chain;
			}
		}
		return null;
	}
}
